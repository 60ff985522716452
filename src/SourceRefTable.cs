/*
 * Holds source rows that pair a display name and picture with a system id, a tab, the GUI and
 * sub-GUI types to jump to, and a uiType value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class SourceRefTable : AssetTable
{
        public List<SourceRef> infoList = new List<SourceRef>();
}

[System.Serializable]
public class SourceRef
{
        public int id; // id
        public string sourceName; // 来源名
        public string pic; // 图片
        public int sysId; // 功能系统id
        public int tab; // 子页签
        public GUIType guiType; // 跳转面板id
        public SubGUIType subWndType; // 跳转子界面面板id
        public int uiType; // 路由策略
}
