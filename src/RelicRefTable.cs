/*
 * Declares a table asset listing RelicRef rows. It also declares a serializable property record
 * with an actor property tag, a base value and a grows value.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System;
using UnityEngine;

public class RelicRefTable : AssetTable 
{
	public List<RelicRef> infoList = new List<RelicRef>();
}

[Serializable()]
public class RelicProp
{
	public ActorPropertyTag tag;
	public int baseValue;
	public int growsValue;
}
