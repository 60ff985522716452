using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class BossDekaronRefTable : AssetTable 
{
    public List<BossDekaronRef> infoList = new List<BossDekaronRef>();
}
[Serializable]
public class BossDekaronRef 
{
	public int id; //序号
	public int needitem; //挑战道具
	public int npcID; //挑战人
	public int cd;
    public string name; //名称
    public string icon; //图标名
	public List<MonsterIDGroup> propList = new List<MonsterIDGroup>();
}
[Serializable]
public class MonsterIDGroup
{
    public int bossID; //boss
    public int level; //boss
}
