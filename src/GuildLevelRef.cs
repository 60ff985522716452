/*
 * Gives the upgrade experience and member cap for each guild level; rows are keyed by level rather
 * than an id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class GuildLevelRef
{  
	public Int32 level;//唯一标示
    
    public Int32 experience;//升级经验
    
    public Int32 maxPlayers;//成员上限
  
}

public class GuildLevelRefTable : AssetTable
{
	public List<GuildLevelRef> infoList = new List<GuildLevelRef>();
}
