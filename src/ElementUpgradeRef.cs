/*
 * An asset table of element level rows. Each row has a type, a level, the ItemValue needed, a
 * description and attribute pairs. ElementInfo fetches rows by element id and level through
 * ConfigMng.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ElementUpgradeRefTable : AssetTable
{
    public List<ElementUpgradeRef> infoList = new List<ElementUpgradeRef>();
}

[Serializable]
public class ElementUpgradeRef
{
    public int id;
    public int type;
    public int lv;
    public ItemValue needItem;
    public string des = string.Empty;
    public List<AttributePair> propRate = new List<AttributePair>();
}
