/*
 * Gives the reward item list for each maze rank, one row per rank, in
 * MazeRankRewardRefTable.infoList.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class MazeRankRewardRef
{  
	public Int32 id;//唯一标示
    
    public Int32 rank;//排名
	
	
    public List<ItemValue> reward = new List<ItemValue>();//排名那么奖励    
}

public class MazeRankRewardRefTable : AssetTable
{
	public List<MazeRankRewardRef> infoList = new List<MazeRankRewardRef>();
}
