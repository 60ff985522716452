using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class ArcheologyPointRefTable : AssetTable 
{
    public List<ArcheologyPointRef> infoList = new List<ArcheologyPointRef>();
}
[Serializable]
public class ArcheologyPointRef 
{
	public int id;
	public int lv; //需求等级
	public int sceneId; //场景id
    public int rewardBoxId; //宝箱id
	public float enemyRate; //遇到怪物概率比例
    public Vector3 coordinate; //坐标
    public List<int> enemyGroupList = new List<int>(); //怪物组
}
