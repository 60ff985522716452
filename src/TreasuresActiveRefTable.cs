/*
 * Holds treasure activity rows, each only an id and a string field named test.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class TreasuresActiveRefTable : AssetTable
{
        public List<TreasuresActiveRef> infoList = new List<TreasuresActiveRef>();
}

[System.Serializable]
public class TreasuresActiveRef
{
        public int id;
        public string test;
}
