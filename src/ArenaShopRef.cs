/*
 * Serializable arena shop rows, gathered in an asset table's infoList; each row pairs the items it
 * gives with the items it costs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ArenaShopRefTable : AssetTable
{
    public List<ArenaShopRef> infoList = new List<ArenaShopRef>();
}

[Serializable]
public class ArenaShopRef
{
    public int id;
    public int row;
    public int level;
    public int dayRestrict;
    public string icon = string.Empty;
    public List<ItemValue> itemList = new List<ItemValue>();
    public List<ItemValue> costList = new List<ItemValue>();
}
