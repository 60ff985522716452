/*
 * Defines one guild war bet: its description, the items it costs, and separate item lists paid out
 * on a won or a lost bet. Rows sit in GuildWarGambleRefTable.infoList.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class GuildWarGambleRef
{  
	public Int32 id;//唯一标示	
    
    public String gambleDes;//下注文本说明

    public List<ItemValue> expend = new List<ItemValue>();//下注消耗tableitem 	

    public List<ItemValue> victoryReward = new List<ItemValue>();//下注胜利奖励

    public List<ItemValue> failReward = new List<ItemValue>();//下注失败奖励
  
}

public class GuildWarGambleRefTable : AssetTable
{
	public List<GuildWarGambleRef> infoList = new List<GuildWarGambleRef>();
}
