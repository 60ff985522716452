/*
 * Asset table with one row per lv: a text, eff and nexteff numbers, a list of ItemValue costs, and
 * a list of attribute pairs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GodInstalledStageRewardRefTable : AssetTable
{
    public List<GodInstalledStageRewardRef> infoList = new List<GodInstalledStageRewardRef>();
}

[Serializable]
public class GodInstalledStageRewardRef
{
    public int lv;
    public string test = string.Empty;
    public int eff;
    public int nexteff;
    public List<ItemValue> consume = new List<ItemValue>();
    public List<AttributePair> attribute = new List<AttributePair>();
}
