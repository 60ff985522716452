using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class AwakenConfigRefTable : AssetTable 
{
    public List<AwakenConfigRef> infoList = new List<AwakenConfigRef>();
}
[Serializable]
public class AwakenConfigRef 
{
	public int lv; //等级
	public int lvtext;
    public string buffText;
	public int rankRestriction; //突破限制阶级
	public int type;
    public List<ItemValue> itemID = new List<ItemValue>(); //所需物品
    public List<AttributePair> attribute = new List<AttributePair>();
}
