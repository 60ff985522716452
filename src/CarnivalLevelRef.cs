using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class CarnivalLevelRefTable : AssetTable 
{
    public List<CarnivalLevelRef> infoList = new List<CarnivalLevelRef>();
}
[Serializable]
public class CarnivalLevelRef 
{
	public int id;
	public string des; //描述
	public int reward; //奖励内容
}
