/*
 * Configures main city idle rewards: the item added on each tick, the settlement window in
 * seconds, the loading display time, and a settlement effect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class MainCityHangUpRef
{  
	public Int32 id;//唯一标示	
    
    public Int32 item;//每隔10s加入主界面中间小框的物品
    
    public Int32 times;//结算秒数预测收益的结算秒数
    
    public Int32 loadingTimes;//开始结算界面的显示秒数
    
    public Int32 exp;//占位（经验）
    
    public String showEffect ;//结算显示增加的特效    
}

public class MainCityHangUpRefTable : AssetTable
{
	public List<MainCityHangUpRef> infoList = new List<MainCityHangUpRef>();
}
