/*
 * Holds one row per star count with its coin and item costs, a property rate, and separate item
 * ids for weapons and for others.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class StarLevelRefTable : AssetTable
{
        public List<StarLevelRef> infoList = new List<StarLevelRef>();
}

[System.Serializable]
public class StarLevelRef
{
        public int starNum;
        public int needCoin;
        public int needItemNum;
        public float propRate;
        public int weaponNeedItem;
        public int otherNeedItem;
}
