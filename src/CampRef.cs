using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class CampRefTable : AssetTable 
{
    public List<CampRef> infoList = new List<CampRef>();
}
[Serializable]
public class CampRef 
{
	public int campId;
	public int campBuffId;
	public string campName; //阵营名称
	public string campDes; //阵营描述
	public string campBigIcon; //阵营动态图标
	public string campSmallIcon; //阵营静态图标
}
