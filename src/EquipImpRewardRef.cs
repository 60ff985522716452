/*
 * Holds the configuration rows for an equipment reward: each row has an id, a description, the ids
 * in preID and nextID, and a list of ItemValue rewards.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EquipImpRewardRefTable : AssetTable
{
    public List<EquipImpRewardRef> infoList = new List<EquipImpRewardRef>();
}

[Serializable]
public class EquipImpRewardRef
{
    public int id;
    public string des;
    public int preID;
    public int nextID;
    public List<ItemValue> reward = new List<ItemValue>();
}
