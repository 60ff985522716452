/*
 * Asset table of rows, one per lev, with a description, a picture name, and production rate,
 * storage and warehouse numbers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GoldFieldRefTable : AssetTable
{
    public List<GoldFieldRef> infoList = new List<GoldFieldRef>();
}

[Serializable]
public class GoldFieldRef
{
    public int lev;
    public string des = string.Empty;
    public string pic = string.Empty;
    public int production_rate;
    public int storage_num;
    public int warehouse_num;
}
