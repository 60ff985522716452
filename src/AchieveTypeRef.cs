using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class AchieveTypeRefTable : AssetTable 
{
    public List<AchieveTypeRef> infoList = new List<AchieveTypeRef>();
}
[Serializable]
public class AchieveTypeRef 
{
	public int id;
	public string achieveTypeName; //成就类型
	public int totalNum; //该大类的最大达成数
}
