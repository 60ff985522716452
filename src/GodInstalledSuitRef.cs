/*
 * Asset table of rows with an id, a name, and the attribute pairs that the row grants.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GodInstalledSuitRefTable : AssetTable
{
    public List<GodInstalledSuitRef> infoList = new List<GodInstalledSuitRef>();
}

[Serializable]
public class GodInstalledSuitRef
{
    public int id;
    public string name = string.Empty;
    public List<AttributePair> attribute = new List<AttributePair>();
}
