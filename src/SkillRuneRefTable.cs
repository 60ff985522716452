/*
 * Defines the rune table as a list of rows, each giving a rune's unlock requirements, name and
 * description text with two float lists of numbers, an icon, and links to a performance entry and
 * a main skill.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class SkillRuneRefTable : AssetTable
{
        public List<SkillRuneRef> infoList = new List<SkillRuneRef>();
}

[System.Serializable]
public class SkillRuneRef
{
        public int runeId; // 符文id,从100开始
        public int unlockPlayerLvl; // 解锁主角等级
        public int unlockSkillLvl; // 解锁技能等级
        public int unlockPrice; // 解锁价格
        public int unlockItem; // 解锁道具
        public string name;
        public List<float> des_num1 = new List<float>();
        public List<float> des_num2 = new List<float>();
        public string des;
        public string runeIcon; // 符文图标
        public int performanceID; // 表现文件ID
        public int skillMainId;
}
