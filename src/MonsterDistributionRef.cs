/*
 * Each row pairs a monster id and count with a scene id and a Vector3 position, adds display and
 * map-mark strings, and lists refresh times.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class MonsterDistributionRef
{  
	public Int32 id;


    public String monsterName;
    
    
    public String desName;
    
    public String mapmark;
    
    public Int32 monsterId;
    
    public Int32 monsterNum;

    public Int32 sceneId;

    public Vector3 position;
	
	public List<Int32> refreshTime = new List<Int32>();
}

public class MonsterDistributionRefTable : AssetTable
{
	public List<MonsterDistributionRef> infoList = new List<MonsterDistributionRef>();
}
