/*
 * Holds time-limited boss rows: an id, an ItemValue reward list and a list of rank integers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class TimeLimitBossRefTable : AssetTable
{
        public List<TimeLimitBossRef> infoList = new List<TimeLimitBossRef>();
}

[System.Serializable]
public class TimeLimitBossRef
{
        public int id;
        public List<ItemValue> rewardOne = new List<ItemValue>();
        public List<int> ranklist = new List<int>();
}
