/*
 * Asset table of serializable rows. Each row ties an item id to an ascription, an icon name and an
 * uplimit number. The icon defaults to an empty string.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GodInstalledArmConfigRefTable : AssetTable
{
    public List<GodInstalledArmConfigRef> infoList = new List<GodInstalledArmConfigRef>();
}

[Serializable]
public class GodInstalledArmConfigRef
{
    public int itemId;
    public int ascription;
    public string icon = string.Empty;
    public int uplimit;
}
