using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class AchieveLevelRefTable : AssetTable 
{
    public List<AchieveLevelRef> infoList = new List<AchieveLevelRef>();
}
[Serializable]
public class AchieveLevelRef 
{
	public int level; //名次
	public string achieveLevelName; //头衔名称
	public string achieveIcon; //头衔图标
	public int achievePoint; //成就点数量
    public List<EntourageProp> achieveProp = new List<EntourageProp>(); //属性
}
