/*
 * Holds rank reward rows: an award list, a required dan, and a daily task count that is 0 unless
 * the data sets it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class StrideArenadanRefTable : AssetTable
{
        public List<StrideArenadanRef> infoList = new List<StrideArenadanRef>();
}

[System.Serializable]
public class StrideArenadanRef
{
        public int id;
        public List<ItemValue> awardList = new List<ItemValue>();
        public int dan; // 所需段位
        public int condition = 0; // 完成日常任务数
        public string des; // 需求描述
}
