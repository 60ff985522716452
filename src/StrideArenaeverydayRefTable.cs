/*
 * Holds daily reward rows shaped like the dan rewards: awards, a minimum dan, a task count that
 * defaults to 0, and a description.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class StrideArenaeverydayRefTable : AssetTable
{
        public List<StrideArenaeverydayRef> infoList = new List<StrideArenaeverydayRef>();
}

[System.Serializable]
public class StrideArenaeverydayRef
{
        public int id;
        public List<ItemValue> awardList = new List<ItemValue>();
        public int dan; // 所需最低段位
        public int condition = 0; // 完成日常任务数
        public string des; // 需求描述
}
