/*
 * Keyed by a conversion type rather than an id, each row lists the AttributePair values that type
 * yields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class LegendaryLevelattributeRef
{  
	public Int32 type;//转换类型
    
    public List<AttributePair> attribute = new List<AttributePair>();//属性数值
}

public class LegendaryLevelattributeRefTable : AssetTable
{
	public List<LegendaryLevelattributeRef> infoList = new List<LegendaryLevelattributeRef>();
}
