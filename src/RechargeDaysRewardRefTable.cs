/*
 * Table asset of serializable recharge-days reward rows, each linking a day count to a reward
 * value, with a preId and a description.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System;
using UnityEngine;

public class RechargeDaysRewardRefTable : AssetTable 
{
	public List<RechargeDaysRewardRef> infoList = new List<RechargeDaysRewardRef>();
}

[Serializable()]
public class RechargeDaysRewardRef
{
	public int id;
	public int rechargeDays;
	public int reward;
	public int preId;
	public string des;
}
