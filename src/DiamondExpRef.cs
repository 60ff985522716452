using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class DiamondExpRefTable : AssetTable 
{
    public List<DiamondExpRef> infoList = new List<DiamondExpRef>();
}
[Serializable]
public class DiamondExpRef 
{
	public int diamondLv; //水晶等级
	public int needExp; //经验
	public float propGrow; //属性成长提高比例( 1.2   就代表 成长值*1.2var = var*1.0f+0.2)
}
