/*
 * Asset table of rows with an id, a name, a quality, and the int list guishu.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GodInstalledillustrationSuitRefTable : AssetTable
{
    public List<GodInstalledillustrationSuitRef> infoList = new List<GodInstalledillustrationSuitRef>();
}

[Serializable]
public class GodInstalledillustrationSuitRef
{
    public int id;
    public string name = string.Empty;
    public int quality;
    public List<int> guishu = new List<int>();
}
