/*
 * Holds system opening rows: the system's name, id and icon, the task and level gates, a guild id,
 * a position, text and a popup flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class SysOpenRefTable : AssetTable
{
        public List<SysOpenRef> infoList = new List<SysOpenRef>();
}

[System.Serializable]
public class SysOpenRef
{
        public int id;
        public string sysName;
        public int sysId;
        public string icon;
        public int openTask;
        public int openLvl;
        public int guildId;
        public int position;
        public string text;
        public int pop_up; // 是否需要开启弹窗
}
