using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class CarnivalGsRefTable : AssetTable 
{
    public List<CarnivalGsRef> infoList = new List<CarnivalGsRef>();
}
[Serializable]
public class CarnivalGsRef 
{
	public int id;
	public string des; //描述
	public int reward; //奖励内容
}
