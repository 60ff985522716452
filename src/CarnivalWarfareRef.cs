using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class CarnivalWarfareRefTable : AssetTable 
{
    public List<CarnivalWarfareRef> infoList = new List<CarnivalWarfareRef>();
}
[Serializable]
public class CarnivalWarfareRef 
{
	public int id;
	public string des; //描述
	public int reward; //奖励内容
}
