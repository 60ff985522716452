/*
 * Holds store rows: name and description, lists of shown ids, cell ids and off times, a refresh
 * cost, the required authority and a discount cap.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class StoreRefTable : AssetTable
{
        public List<StoreRef> infoList = new List<StoreRef>();
}

[System.Serializable]
public class StoreRef
{
        public int id; // 商店Id
        public string name; // 商店名称
        public string des; // 商店描述
        public List<int> showId = new List<int>();
        public List<int> cellsList = new List<int>();
        public int refreshCostType; // 刷新货币id
        public int refrshCost; // 刷新货币量
        public int authorityLevel; // 需求等级
        public int discountLimit; // 打折上限
        /// <summary>
        /// Starts as an empty list, so a row built in code has no off times until entries are
        /// added.
        /// </summary>
        public List<int> offTimeList = new List<int>();
        public AuthorityType authorityType; // 需求类型
        public int mianRes;
}
