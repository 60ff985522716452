/*
 * One row per building type and level, giving the stage and hall level that must be reached to
 * unlock it, plus its name and text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class HomeBuildingUnlockRef
{  
	public Int32 id;//唯一标示
    
    public Int32 type;//1长老系统2公会大厅3许愿池
    
    public String name;//名字
    
    public Int32 lev;//等級
    
    public Int32 lock_Checkpoint;//关卡开放
    
    public Int32 lock_hall_lev;//需要大厅等级
    
    public String des;//建筑开启
}

public class HomeBuildingUnlockRefTable : AssetTable
{
	public List<HomeBuildingUnlockRef> infoList = new List<HomeBuildingUnlockRef>();
}
