using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class ArenaRewardRefTable : AssetTable 
{
    public List<ArenaRewardRef> infoList = new List<ArenaRewardRef>();
}
[Serializable]
public class ArenaRewardRef 
{
	public int id;
	public int rankLeveEleven; //战力排名区间，起始值
	public int rankLeveTwelve; //战力排名区间，末尾值
	public float rankReward; //战力排名区间，赛季奖励系数
	public int dailyReward; //每日未使用次数奖励金币系数
	public int weekReward; //周末未使用次数竞技币系数
    public List<ItemValue> rewardList = new List<ItemValue>();
}
