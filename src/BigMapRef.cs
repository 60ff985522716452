using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class BigMapRefTable : AssetTable 
{
    public List<BigMapRef> infoList = new List<BigMapRef>();
}
[Serializable]
public class BigMapRef 
{
	public int id; //区域id
	public string mapName;
	public int unlockType; //解锁类型
	public int unlockValue; //解锁类型
	public int teleportCastType; //传送消耗类型
	public int teleportCast; //传送消耗
	public int targetScene; //目标场景
}
