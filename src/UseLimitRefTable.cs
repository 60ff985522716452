/*
 * Holds use limit rows, each an id with a limitTimes count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class UseLimitRefTable : AssetTable
{
        public List<UseLimitRef> infoList = new List<UseLimitRef>();
}

[System.Serializable]
public class UseLimitRef
{
        public int id;
        public int limitTimes;
}
