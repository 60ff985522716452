/*
 * For each guild war rank, lists the member reward items and a separate item list held in
 * captainReward; rows live in GuildWarRewardRefTable.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class GuildWarRewardRef
{
	public Int32 id;//唯一标示
	
    public Int32 rank;//排名
	
	public List<ItemValue> memberReward = new List<ItemValue>();//成员获得的奖励

     public List<ItemValue> captainReward = new List<ItemValue>();//提示奖励
}

public class GuildWarRewardRefTable : AssetTable
{
	public List<GuildWarRewardRef> infoList = new List<GuildWarRewardRef>();
}
