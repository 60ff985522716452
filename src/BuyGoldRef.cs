using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class BuyGoldRefTable : AssetTable 
{
    public List<BuyGoldRef> infoList = new List<BuyGoldRef>();
}
[Serializable]
public class BuyGoldRef 
{
	public int id;
	public int diamondCost;
	public int time;
}
