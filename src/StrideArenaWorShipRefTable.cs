/*
 * Holds worship reward rows for the stride arena, each an id, a list of ItemValue awards and a
 * time value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class StrideArenaWorShipRefTable : AssetTable
{
        public List<StrideArenaWorShipRef> infoList = new List<StrideArenaWorShipRef>();
}

[System.Serializable]
public class StrideArenaWorShipRef
{
        public int id;
        public List<ItemValue> awardList = new List<ItemValue>();
        public int time;
}
