/*
 * An asset table of inspire rows. Each row has a type and level, an addGs text field and one
 * ItemValue cost.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DungeonInspireRefTable : AssetTable
{
    public List<DungeonInspireRef> infoList = new List<DungeonInspireRef>();
}

[Serializable]
public class DungeonInspireRef
{
    public int id;
    public int type;
    public int lev;
    public string addGs = string.Empty;
    public ItemValue cost;
}
