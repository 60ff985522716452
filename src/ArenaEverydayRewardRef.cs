/*
 * An AssetTable whose infoList holds serializable arena reward rows, each with an id, a
 * description and two ItemValue lists, section and rewardItem.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ArenaEverydayRewardRefTable : AssetTable
{
    public List<ArenaEverydayRewardRef> infoList = new List<ArenaEverydayRewardRef>();
}

[Serializable]
public class ArenaEverydayRewardRef
{
    public int id;
    public string des = string.Empty;
    public List<ItemValue> section = new List<ItemValue>();
    public List<ItemValue> rewardItem = new List<ItemValue>();
}
