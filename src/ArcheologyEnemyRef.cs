using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class ArcheologyEnemyRefTable : AssetTable 
{
    public List<ArcheologyEnemyRef> infoList = new List<ArcheologyEnemyRef>();
}
[Serializable]
public class ArcheologyEnemyRef 
{
	public int id;
	public string enemyName; //基础描述
    public List<int> enemyGroupList = new List<int>(); //怪物组
}
