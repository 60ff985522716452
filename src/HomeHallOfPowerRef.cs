/*
 * Keyed by lev, each row sets a hall level's base reward, an extra reward with its count, talk
 * time, cooldown, and picture and text, including a locked description.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class HomeHallOfPowerRef
{
	public Int32 lev;//唯一标示
    
    public String name;//名称
    
    public ItemValue basics_reward;//基础奖励
    
    public ItemValue add_reward;//追加奖励
    
    public Int32 add_num;//追加数量
    
    public Int32 meet_time;//对话时间
    
    public Int32 cd_time;//CD时间
    
    public String pic;//图片
    
    public String des;//描述
    
    public String lock_des;//解锁描述
}

public class HomeHallOfPowerRefTable : AssetTable
{
	public List<HomeHallOfPowerRef> infoList = new List<HomeHallOfPowerRef>();
}
