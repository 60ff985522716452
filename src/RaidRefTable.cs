/*
 * Table asset of serializable raid rows, each naming its boss, scene and opening level, with a dif
 * list of ints that starts empty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System;
using UnityEngine;

public class RaidRefTable : AssetTable 
{
	public List<RaidRef> infoList = new List<RaidRef>();
}

[Serializable()]
public class RaidRef 
{
	public int id;
	public string raidName;
	public int openLevel;
	public int bossid;
	public string bossName;
	public string bossPic;
	public int sceneID;
	public List<int> dif = new List<int>();
}
