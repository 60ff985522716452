using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class BuildingUpgradingRefTable : AssetTable 
{
    public List<BuildingUpgradingRef> infoList = new List<BuildingUpgradingRef>();
}
[Serializable]
public class BuildingUpgradingRef 
{
	public int id;
    public HomeBulidType type;
    public string name;//名称
    public int lev;//等级
	public int lock_Checkpoint;//解锁关卡
	public int lock_lev;//解锁等级
	public int lock_hall_lev;//解锁主厅等级
	public int coin;//升级消耗
    public ItemValue need_item;//升级消耗
	public int time;//升级时间，h为单位
    public string entrance_Icon;//图标名
}

[Serializable]
public class HomeBulidProp
{
    public ActorPropertyTag tag;
    public double growsValue;
}

[Serializable]
public class HomeLockProp
{
    public int id;
    public int num;
    public int level;
}
