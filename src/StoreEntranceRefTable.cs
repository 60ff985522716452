/*
 * Holds store entrance rows, each mapping an entrance id to a list of store group ids and a
 * description.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class StoreEntranceRefTable : AssetTable
{
        public List<StoreEntranceRef> infoList = new List<StoreEntranceRef>();
}

[System.Serializable]
public class StoreEntranceRef
{
        public int storeEntranceId; // 人口id
        public List<int> storeGroupList = new List<int>();
        public string des; // 描述
}
