/*
 * Each row covers one strengthening material tier: normal and break-through item costs, break
 * level, diamond costs, and float multipliers for coin cost and gained attributes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class ImproveRef
{  
	public Int32 id;//唯一标示
    
    public Int32 itemImproveLev;//强化材料等级1-[11,21,31,41,51]2-[61,71,81,91…]
    
    public Int32 needItemId;//普通强化消耗的道具id
    
    public Int32 needItemNum;//普通强化中消耗的强化石数量
    
    public Int32 breakItemId;//突破消耗的道具id
    
    public Int32 breakItemNum;//突破消耗的强化石的数量
    
    public Int32 breakLvl;//突破等级
    
    public float multy;//强化消耗铜币的倍率系数
    
    public float addAttr;//强化获得属性的倍率
    
    /// <summary>
    /// A flat coin amount for breaking through, unlike normal strengthening, whose coin cost is
    /// scaled by multy.
    /// </summary>
    public Int32 breakCoin;//突破方式需要的铜币数量
    
    public Int32 costDiamond;//钻石强化材料消耗的数量
    
    public Int32 breakDiamond;//钻石强化突破消耗的数量
}

public class ImproveRefTable : AssetTable
{
	public List<ImproveRef> infoList = new List<ImproveRef>();
}
