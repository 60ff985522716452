/*
 * Holds inspire rows giving a type code, a required level, a gs bonus kept as a string, and a
 * single ItemValue cost.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class SummaryInspireTypeRefTable : AssetTable
{
        public List<SummaryInspireTypeRef> infoList = new List<SummaryInspireTypeRef>();
}

[System.Serializable]
public class SummaryInspireTypeRef
{
        public int id;
        public int type; // 类型（1.攻击 2.防守 3.生命 4.所有）
        public int lev; // 需求等级
        public string addGs; // 战力加成
        public ItemValue cost; // 需求消耗
}
