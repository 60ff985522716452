/*
 * Table asset of serializable relic recover level rows holding, per level, an item count, recover
 * id and count, proup and price.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System;
using UnityEngine;

public class RelicRecoverLvRefTable : AssetTable 
{
	public List<RelicRecoverLvRef> infoList = new List<RelicRecoverLvRef>();
}

[Serializable()]
public class RelicRecoverLvRef
{
	public int level;
	public int itemNum;

	public int recoverId;

	public int recoverNum;

	public int proup;

	public int price;
}
