using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class ChargeGrowRewardRefTable : AssetTable 
{
    public List<ChargeGrowRewardRef> infoList = new List<ChargeGrowRewardRef>();
}
[Serializable]
public class ChargeGrowRewardRef 
{
	public int id;
	public int lev; //等级
	public int point; //获取积分
    public ItemValue reward; //奖励
	public string des; //描述
	public int needVip; //Vip等级
    public string costDes; //需求描述
	public int cost; //消耗额度
}
