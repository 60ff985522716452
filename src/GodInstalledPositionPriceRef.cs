/*
 * Asset table of rows that pair an id with the ItemValue it consumes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GodInstalledPositionPriceRefTable : AssetTable
{
    public List<GodInstalledPositionPriceRef> infoList = new List<GodInstalledPositionPriceRef>();
}

[Serializable]
public class GodInstalledPositionPriceRef
{
    public int id;
    public ItemValue consume;
}
