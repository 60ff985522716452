/*
 * Holds talent draw rows, each with a name, an integer probability, a reward id and an integer res
 * value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class TalentDrawRefTable : AssetTable
{
        public List<TalentDrawRef> infoList = new List<TalentDrawRef>();
}

[System.Serializable]
public class TalentDrawRef
{
        public int id;
        public string name; // 魔契名
        public int probability; // 魔契概率
        public int reward; // 魔契奖励
        public int res; // 魔契图片
}
