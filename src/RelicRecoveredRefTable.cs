/*
 * Table asset of serializable relic recovered rows linking a relic id to its open level, remaxLv
 * value, item id and text.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System;
using UnityEngine;

public class RelicRecoveredRefTable : AssetTable 
{
	public List<RelicRecoveredRef> infoList = new List<RelicRecoveredRef>();
}

[Serializable()]
public class RelicRecoveredRef
{
	public int id;
	public int relicId;
	public int openLv;
	public int remaxLv;
	public int itemId;
	public string text;
}
