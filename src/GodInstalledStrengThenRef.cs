/*
 * Asset table of rows, each for one lv of an item id, with a gs value, an effect name and
 * attribute pairs. Each row also has two requirement lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GodInstalledStrengThenRefTable : AssetTable
{
    public List<GodInstalledStrengThenRef> infoList = new List<GodInstalledStrengThenRef>();
}

[Serializable]
public class GodInstalledStrengThenRef
{
    public int id;
    public int itemId;
    public int lv;
    public int gs;
    public string eff = string.Empty;
    public List<AttributePair> attribute = new List<AttributePair>();
    /// <summary>
    /// UpLvNeedOne asks for an item id at a level and in a count. UpLvNeedTwo asks for a slot and
    /// ascription at a level and in a count.
    /// </summary>
    public List<UpLvNeedOne> upOne = new List<UpLvNeedOne>();
    public List<UpLvNeedTwo> upTwo = new List<UpLvNeedTwo>();
}

[Serializable]
public class UpLvNeedOne
{
    public int itemId;
    public int needLv;
    public int needNum;
}

[Serializable]
public class UpLvNeedTwo
{
    public int slot;
    public int ascription;
    public int needLv;
    public int needNum;
}
