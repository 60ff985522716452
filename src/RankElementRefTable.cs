/*
 * Table asset of serializable rank rows in which the rank, name, belong and fighting values are
 * all stored as strings.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System;
using UnityEngine;

public class RankElementRefTable : AssetTable 
{
	public List<RankElementRef> infoList = new List<RankElementRef>();
}

[Serializable()] 
public class RankElementRef
{
	public int id;
	public string rank;
	public string name;
	public string belong;
	public string fighting;
}
