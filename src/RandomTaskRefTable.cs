/*
 * Table asset of serializable random task rows. Each row carries two text strings, two int lists
 * and two reward lists, and all four lists start empty rather than null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System;
using UnityEngine;

public class RandomTaskRefTable : AssetTable 
{
	public List<RandomTaskRef> infoList = new List<RandomTaskRef>();
}

[Serializable()]
public class RandomTaskRef
{
	public int id;
	public string testone;
	public string testtwo;
	public List<int> numone = new List<int>();
	public List<int> numtwo = new List<int>();
	public List<ItemValue> rewardListOne = new List<ItemValue>();
	public List<ItemValue> rewardListTwo = new List<ItemValue>();
}
