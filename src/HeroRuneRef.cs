/*
 * Links each rune row to an item via propsid; its limit value is what
 * HeroRuneUpGradeOneRef.conditions is matched against.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class HeroRuneRef
{  
	public Int32 id;//唯一标示	
    
    public Int32 propsid;//对应道具表的byID，圣徽ID
    
    public Int32 limit ;//升级类型，1：脆弱，稳定，尘封，2：石化，碎裂；锈蚀。3：闪耀，凝固，混合
}

public class HeroRuneRefTable : AssetTable
{
	public List<HeroRuneRef> infoList = new List<HeroRuneRef>();
}
