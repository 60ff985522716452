/*
 * Holds technology rows: an id, the player level that opens it, a name, a picture path and detail
 * text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class TechnologyRefTable : AssetTable
{
        public List<TechnologyRef> infoList = new List<TechnologyRef>();
}

[System.Serializable]
public class TechnologyRef
{
        public int id; // 科技Id
        public int openLevel; // 开启需求玩家等级
        public string technologyName; // 科技名称
        public string pic; // 图片路径
        public string text; // 描述详细
}
