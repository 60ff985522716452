using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class ArenaSeasonRewardsRefTable : AssetTable 
{
    public List<ArenaSeasonRewardsRef> infoList = new List<ArenaSeasonRewardsRef>();
}
[Serializable]
public class ArenaSeasonRewardsRef 
{
	public int id;
	public int rankLevelOne; //赛季奖励战力名次起始段
	public int rankLevelTwo; //赛季奖励战力名次结束段
	public string ranknumDes; //赛季奖励战力名次
    public List<ItemValue> listReward = new List<ItemValue>();
}
