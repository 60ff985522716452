using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class DiamondIconRefTable : AssetTable 
{
    public List<DiamondIconRef> infoList = new List<DiamondIconRef>();
}
[Serializable]
public class DiamondIconRef 
{
	public int id;
	public int diamondPosition; //水晶孔位置（1左2右）
	public int order; //水晶排序
	public int minLv; //最低等级（包含）
	public int maxLv; //最高等级（包含）
	public string icon; //图标
}
