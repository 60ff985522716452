using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class BlessingRefTable : AssetTable 
{
    public List<BlessingRef> infoList = new List<BlessingRef>();
}
[Serializable]
public class BlessingRef 
{
	public int id; //祝福id
    public ItemValue consume; //每次消耗道具
    public string describe; //每次祝福描述
	public int addteamexp; //队伍经验加成
    public List<ItemValue> reward = new List<ItemValue>(); //每10次奖励
}
