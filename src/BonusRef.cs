using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class BonusRefTable : AssetTable 
{
    public List<BonusRef> infoList = new List<BonusRef>();
}
[Serializable]
public class BonusRef 
{
	public int id;
    public BonusSortType sort; //类型
	public string desc; //物品描述
}
