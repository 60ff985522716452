/*
 * Holds war fight help rows, each naming a monster id with a display name, a type and a Vector3
 * point.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class WarFightHelpRefTable : AssetTable
{
        public List<WarFightHelpRef> infoList = new List<WarFightHelpRef>();
}

[System.Serializable]
public class WarFightHelpRef
{
        public int id; // id
        public string bossName; // boss名字
        public int type; // 0.小怪；1.boss
        public int monsterId; // 怪物ID
        public Vector3 point; // boss刷新传送点
}
