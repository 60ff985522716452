/*
 * Holds talent config rows, each with a name, a description, a picture resource and the fragment
 * count needed for awakening.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class TalentConfigRefTable : AssetTable
{
        public List<TalentConfigRef> infoList = new List<TalentConfigRef>();
}

[System.Serializable]
public class TalentConfigRef
{
        public int id; // id
        public string name; // 名称
        public string des; // 描述文件
        public string res; // 魔契图片
        public int awaking; // 觉醒需求魔契碎片
}
