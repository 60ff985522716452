/*
 * Holds college level rows: the level, name, required player level, picture, two description
 * strings, and an attributeunlock list of integers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class WarFareCollegeRefTable : AssetTable
{
        public List<WarFareCollegeRef> infoList = new List<WarFareCollegeRef>();
}

[System.Serializable]
public class WarFareCollegeRef
{
        public int lev; // 等级
        public string name; // 学院名称
        public int limitlev; // 升级需要的玩家等级
        public string pic; // 学院配图
        public string des; // 描述
        public string lock_des; // 描述
        public List<int> attributeunlock = new List<int>();
}
