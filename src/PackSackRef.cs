/*
 * Keyed by lv, each row gives an idle earnings multiplier as a float, an icon path and text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class PackSackRef
{  
	public Int32 lv;//唯一标示
    
    public float earnings;//挂机收益倍率
    
    public String icon;//图标地址
    
    public String des;//挂机描述
}

public class PackSackRefTable : AssetTable
{
	public List<PackSackRef> infoList = new List<PackSackRef>();
}
