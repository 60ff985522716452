/*
 * Table asset of serializable reward mining rows. Each row has a condition value, a description
 * and a reward item list that starts empty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System;
using UnityEngine;

public class RewardMiningRefTable : AssetTable 
{
	public List<RewardMiningRef> infoList = new List<RewardMiningRef>();
}

[Serializable()]
public class RewardMiningRef 
{
	public int id;
	public int condition;
	public string des;
	public List<ItemValue> reward = new List<ItemValue>();
}
