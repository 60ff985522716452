/*
 * Table asset of serializable relic exp rows, each mapping a level to an item count.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System;
using UnityEngine;

public class RelicExpRefTable : AssetTable 
{
	public List<RelicExpRef> infoList = new List<RelicExpRef>();
}


[Serializable()]
public class RelicExpRef
{
	public int level;
	public int itemNum;
}
