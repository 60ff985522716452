/*
 * Holds UI level rows, each linking one top-level GUIType to a group of SubGUIType entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class UILevelConfigRefTable : AssetTable
{
        public List<UILevelConfigRef> infoList = new List<UILevelConfigRef>();
}

[System.Serializable]
public class UILevelConfigRef
{
        public GUIType levelOneUI; // 一级菜单
        public List<SubGUIType> levelTwoUIGroup = new List<SubGUIType>();
}
