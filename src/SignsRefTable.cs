/*
 * Table asset of serializable sign rows, each giving an item id and count, a vipLev value and a
 * times value.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System;
using UnityEngine;

public class SignsRefTable : AssetTable 
{
	public List<SignsRef> infoList = new List<SignsRef>();
}

[Serializable()]
public class SignsRef 
{
	public int id;
	public int signItemID;
	public int signItemNum;
	public int vipLev;
	public int timesNum;
}
