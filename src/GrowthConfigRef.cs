using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 成长配置
/// </summary>
[Serializable]
public class GrowthConfigRef
{
    public Int32 id;//唯一标示

    public Int32 level;//等级

    public Int32 levelExp;//增加的角色经验

    public Int32 strengThen;//强化大师

    public Int32 chargeStar;//提升大师

    public Int32 recast;//铸魂大师

    public Int32 diamonds;//钻石

    public Int32 mountLevel;//坐骑等级

    public Int32 mountEquip;//坐骑装备

    public Int32 skill;//技能等级

    public Int32 soulLink;//魂链等级

    public Int32 petGrowth;//宠物成长

    public Int32 militaryRank;//军衔

    public Int32 relic;//遗迹

    public Int32 achievement;//成就

    public Int32 legionPlus;//战团卡

    public Int32 title;//称号

    /// <summary>
    /// Unlike growDic, this list survives Unity serialization.
    /// </summary>
    public List<GrowthType> growTypeList = new List<GrowthType>(); //成长属性类型

    public List<Int32> growValueList = new List<Int32>(); //成长属性数值

    /// <summary>
    /// Unity does not serialize Dictionary fields, so growDic is empty after deserialization and
    /// has to be filled at runtime.
    /// </summary>
    public Dictionary<GrowthType, Int32> growDic = new Dictionary<GrowthType, Int32>(); //成长属性
}

public class GrowthConfigRefTable : AssetTable
{
    public List<GrowthConfigRef> infoList = new List<GrowthConfigRef>();
}
