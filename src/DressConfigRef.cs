/*
 * DressConfigRefTable is an asset table of DressConfigRef rows. Each row links a profession and a
 * dress item to a name, a list of ints and base attribute pairs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DressConfigRefTable : AssetTable
{
    public List<DressConfigRef> infoList = new List<DressConfigRef>();
}

[Serializable]
public class DressConfigRef
{
    public int id;
    public int prof;
    public int dressItem;
    public string dressName = string.Empty;
    public List<int> dressEquip = new List<int>();
    public List<AttributePair> baseProp = new List<AttributePair>();
}
