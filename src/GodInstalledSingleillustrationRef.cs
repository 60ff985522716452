/*
 * Asset table of rows with an id, an illustration number, an ItemValue cost, and a list of
 * attribute pairs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GodInstalledSingleillustrationRefTable : AssetTable
{
    public List<GodInstalledSingleillustrationRef> infoList = new List<GodInstalledSingleillustrationRef>();
}

[Serializable]
public class GodInstalledSingleillustrationRef
{
    public int id;
    public int illustration;
    public ItemValue consume;
    public List<AttributePair> attribute = new List<AttributePair>();
}
