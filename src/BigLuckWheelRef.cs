using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class BigLuckWheelRefTable : AssetTable 
{
    public List<BigLuckWheelRef> infoList = new List<BigLuckWheelRef>();
}
[Serializable]
public class BigLuckWheelRef 
{
	public int id; //该转盘抽取1种奖励
	public int wheelType;
	public int item; //道具
	public float itemNum; //数量
	public int rate; //概率
}
