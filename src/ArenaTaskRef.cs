using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class ArenaTaskRefTable : AssetTable 
{
    public List<ArenaTaskRef> infoList = new List<ArenaTaskRef>();
}
[Serializable]
public class ArenaTaskRef 
{
	public int id;
	public int type;
    public int typeAmount;
    public string systemName;
    public string systemDes;
    public int typeAmountNum;
    public List<ItemValue> rewardItem = new List<ItemValue>();
}
