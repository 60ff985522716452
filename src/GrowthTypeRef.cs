/*
 * Maps each row's id and GrowthType value to a field-name string; GrowthTypeRefTable collects the
 * rows in infoList.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 成长类型
/// </summary>
[Serializable]
public class GrowthTypeRef
{
	public Int32 id; //唯一标示
	
	public GrowthType growthType;//成长类型

    public String growthName;//字段名 	
}

public class GrowthTypeRefTable : AssetTable
{
	public List<GrowthTypeRef> infoList = new List<GrowthTypeRef>();
}
