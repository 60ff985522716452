using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class ActRewardsRefTable : AssetTable 
{
    public List<ActRewardsRef> infoList = new List<ActRewardsRef>();
}
[Serializable]
public class ActRewardsRef 
{
	public int id;
	public int requireAct; //所需活跃度
	public int actRewardItemID; //物品ID
	public int actRewardItemNum; //物品数量
	public int type; //22礼包（废弃）
}
