/*
 * Holds title rows with name, icon, item, duration, experience and gs data plus a TitlesProp list,
 * and declares TitlesProp, which pairs an ActorPropertyTag with an integer value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class TitlesRefTable : AssetTable
{
        public List<TitlesRef> infoList = new List<TitlesRef>();
}

[System.Serializable]
public class TitlesRef
{
        public int id; // 序号
        public string name; // 称号名
        public string conditionDes; // 成就描述
        public string titleIcon; // 称号图片
        public int titleItem; // 获取成就道具ID
        public int time; // 称号持续时间
        public int addExp; // 获得的经验
        public int addGs; // 战斗力
        public List<TitlesProp> propList = new List<TitlesProp>();
}

[System.Serializable]
public class TitlesProp
{
        public ActorPropertyTag tag;
        public int value;
}
