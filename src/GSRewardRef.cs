/*
 * Serialized rows for power rewards: an id, the required gs value, a description and the reward
 * items.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GSRewardRefTable : AssetTable
{
    public List<GSRewardRef> infoList = new List<GSRewardRef>();
}

[Serializable]
public class GSRewardRef
{
    public int id;
    public int gs;
    public string des;
    public List<ItemValue> reward = new List<ItemValue>();
}
