/*
 * Holds talent layer rows: an id, a layer used for ordering, the number of card slots unlocked,
 * and a list of talent ids.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class TalentLayerRefTable : AssetTable
{
        public List<TalentLayerRef> infoList = new List<TalentLayerRef>();
}

[System.Serializable]
public class TalentLayerRef
{
        public int id; // id
        public int layer; // 排序
        public int cardnum; // 解锁卡位数
        public List<int> talentid = new List<int>();
}
