/*
 * Holds one row per dan and level with win and loss values, an item string and a display name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class StrideArenadanlevelRefTable : AssetTable
{
        public List<StrideArenadanlevelRef> infoList = new List<StrideArenadanlevelRef>();
}

[System.Serializable]
public class StrideArenadanlevelRef
{
        public int id;
        public int dan;
        public int level;
        public int triumph;
        public int defeated;
        public string item;
        public string name;
}
