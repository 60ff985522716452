/*
 * Each row is one level of one headid, with its AttributePair list and upgrade item cost; maxlv
 * stores the top level on every row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 铸魂等级
/// </summary>
[Serializable]
public class HeadLvRef
{
	public Int32 id;//唯一标示
	
	public Int32 headid;  //铸魂ID
	
    public Int32 lv; //等级
	
    public Int32 maxlv;//铸魂最高等级
	
	public List<AttributePair> attribute = new List<AttributePair>();//属性 
	
	public List<ItemValue> item = new List<ItemValue>(); //升级消耗
}

public class HeadLvRefTable : AssetTable
{
	public List<HeadLvRef> infoList = new List<HeadLvRef>();
}
