/*
 * Holds store cell rows, each describing one slot by its display data, the item and cell ids, cost
 * type and amount, group size, buy limit, discount, profession and access rules given by
 * AuthorityType and LimitType.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class StoreCellRefTable : AssetTable
{
        public List<StoreCellRef> infoList = new List<StoreCellRef>();
}

[System.Serializable]
public class StoreCellRef
{
        public int id;
        public string showName;
        public string showType;
        public string showPicture;
        public int cellId;
        public int itemId;
        public int authorityLevel;
        public int cellType; // 1 商城 2 古墓 3 远航
        public int costType;
        public int costNum;
        public int groupNum;
        public int buyLimits;
        public int discountRate;
        public int prof;
        public AuthorityType authorityType;
        public LimitType limitType;
        public string costName;
        public string icon;
        public bool Only;
}
