using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class CarnivalHeroRefTable : AssetTable 
{
    public List<CarnivalHeroRef> infoList = new List<CarnivalHeroRef>();
}
[Serializable]
public class CarnivalHeroRef 
{
	public int id;
	public string des; //描述
	public int reward; //奖励内容
}
