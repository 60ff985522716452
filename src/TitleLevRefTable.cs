/*
 * Holds title level rows: a level, the experience it needs and the TitlesProp bonuses it grants.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class TitleLevRefTable : AssetTable
{
        public List<TitleLevRef> infoList = new List<TitleLevRef>();
}

[System.Serializable]
public class TitleLevRef
{
        public int lev;
        public int needExp; // 升级所需经验
        public List<TitlesProp> propList = new List<TitlesProp>();
}
