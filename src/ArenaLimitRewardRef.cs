/*
 * Same row shape as the everyday arena rewards: an AssetTable whose infoList holds rows of id,
 * des, a section list and a rewardItem list of ItemValue.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ArenaLimitRewardRefTable : AssetTable
{
    public List<ArenaLimitRewardRef> infoList = new List<ArenaLimitRewardRef>();
}

[Serializable]
public class ArenaLimitRewardRef
{
    public int id;
    public string des = string.Empty;
    public List<ItemValue> section = new List<ItemValue>();
    public List<ItemValue> rewardItem = new List<ItemValue>();
}
