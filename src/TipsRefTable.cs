/*
 * Holds tip rows, each an integer id with its tip text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class TipsRefTable : AssetTable
{
        public List<TipsRef> infoList = new List<TipsRef>();
}

[System.Serializable]
public class TipsRef
{
        public int id;
        public string tips;
}
