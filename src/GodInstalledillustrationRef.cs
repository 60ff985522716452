/*
 * Asset table of rows with an id, a name, an illustration number, a list of contained int ids, and
 * attribute pairs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GodInstalledillustrationRefTable : AssetTable
{
    public List<GodInstalledillustrationRef> infoList = new List<GodInstalledillustrationRef>();
}

[Serializable]
public class GodInstalledillustrationRef
{
    public int id;
    public string name = string.Empty;
    public int illustration;
    public List<int> contain = new List<int>();
    public List<AttributePair> attribute = new List<AttributePair>();
}
