/*
 * Holds soul link rows in a list, each carrying an id, an unlock condition with its count, a page
 * and an opening order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class SoulLinkRefTable : AssetTable
{
        public List<SoulLinkRef> infoList = new List<SoulLinkRef>();
}

[System.Serializable]
public class SoulLinkRef
{
        public int id;
        public int unlockCondition;
        public int unlockNum;
        public int page;
        public int orderopen;
}
