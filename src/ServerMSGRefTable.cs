/*
 * Table asset of serializable server message rows, each pairing an id with a MsgRefData value.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System;
using UnityEngine;

public class ServerMSGRefTable : AssetTable 
{
	public List<ServerMSGRef> infoList = new List<ServerMSGRef>();
}

[Serializable()]
public class ServerMSGRef 
{
	public int id;
	public MsgRefData refData;
}
