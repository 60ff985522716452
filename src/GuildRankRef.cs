/*
 * Maps a guild ranking to a single reward value per row, collected in GuildRankRefTable.infoList.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class GuildRankRef
{  
	public Int32 id;//唯一标示	
    
    public Int32 ranking;//公会排名
    
    public Int32 reward;//公会奖励
  
}

public class GuildRankRefTable : AssetTable
{
	public List<GuildRankRef> infoList = new List<GuildRankRef>();
}
