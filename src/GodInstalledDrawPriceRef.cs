/*
 * Asset table of rows with an id, a name, and the ItemValue it consumes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GodInstalledDrawPriceRefTable : AssetTable
{
    public List<GodInstalledDrawPriceRef> infoList = new List<GodInstalledDrawPriceRef>();
}

[Serializable]
public class GodInstalledDrawPriceRef
{
    public int id;
    public string name = string.Empty;
    public ItemValue consume;
}
