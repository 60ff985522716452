/*
 * Asset table of rows that map an id to a name and an icon name, both empty by default.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GodInstalledIconRefTable : AssetTable
{
    public List<GodInstalledIconRef> infoList = new List<GodInstalledIconRef>();
}

[Serializable]
public class GodInstalledIconRef
{
    public int id;
    public string name = string.Empty;
    public string icon = string.Empty;
}
