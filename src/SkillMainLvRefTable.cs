using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Holds every skill-level row in one list. Nothing here builds a lookup, so callers search
/// infoList themselves, and duplicate skillId and skillLv pairs are all kept.
/// </summary>
public class SkillMainLvRefTable : AssetTable
{
        public List<SkillMainLvRef> infoList = new List<SkillMainLvRef>();
}

[System.Serializable]
public class SkillMainLvRef
{
        public int skillId; // 技能表id
        public int skillLv; // 技能等级
        public int learnLv; // 学习等级要求
        /// <summary>
        /// The cost fields are double while the other numbers are int, so a fractional cost
        /// survives the export.
        /// </summary>
        public double learnCoin_add; // 每一级使用的金币
        public int coinType; // 1 金币 2通天塔币 3精魄
        public double learnCoin; // 每一级使用的金币
        public int spType; // 1 无条件 2通天塔币 3精魄 10声望
        public int learnSp; // 学习需要的声望
        public int gs; // 战斗力
        public int gs_add; // 每一级所用的材料
}
