using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 铸魂套装
/// </summary>
[Serializable]
public class HeadSuitRef
{
	public Int32 id;  //唯一标示
	
	public Int32 suitid;//铸魂ID
	
    public Int32 lv; //铸魂等级
	
    public string name;//英雄名字
	
	public Int32 quality;//稀有度
	
	public Int32 headlv;//英雄的等级
	
	public Int32 occupation;//职业
	
	/// <summary>
	/// Repeated on each row; nothing here ties it to HeadLvRef.maxlv for the same id.
	/// </summary>
	public Int32 maxlv;//铸魂最高等级
	
	public List<AttributePair> attribute = new List<AttributePair>();//属性 
}

public class HeadSuitRefTable : AssetTable
{
	public List<HeadSuitRef> infoList = new List<HeadSuitRef>();
}
