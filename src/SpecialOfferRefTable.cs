/*
 * Holds special offer rows: entry requirements on charge tier, tag and vip level, a reward item
 * list, a lifetime, a name and a list of glisten ids.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class SpecialOfferRefTable : AssetTable
{
        public List<SpecialOfferRef> infoList = new List<SpecialOfferRef>();
}

[System.Serializable]
public class SpecialOfferRef
{
        public int id; // view ID
        public int charge; // 进入需要的充值档次
        public int condition; // 进入需要的标签
        public int vip; // 进入需要的vip等级
        public List<ItemValue> reward = new List<ItemValue>();
        public int time; // 消失时间
        public string name; // 名称
        public List<int> glisten = new List<int>();
}
