/*
 * Holds one row per vip level with the cumulative experience needed to reach it, a rewards list
 * and a daily reward list, AttributePair bonuses, and per-feature values and flags such as quick
 * combat counts, purchase times and automatic skill use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class VIPexpRefTable : AssetTable
{
        public List<VIPexpRef> infoList = new List<VIPexpRef>();
}

[System.Serializable]
public class VIPexpRef
{
        public int level; // vip等级
        public int vipexp; // 达到对应等级所需的累计vip经验
        public List<ItemValue> rewards = new List<ItemValue>();
        public List<ItemValue> dailyreward = new List<ItemValue>();
        public List<AttributePair> vipadd = new List<AttributePair>();
        public string vipDes; // 描述
        /// <summary>
        /// Most fields from here on are integers that vary by level; arenaNoCD and
        /// isCanAutoUseArtifactSkill are on/off switches, and shenqizdcn is a float.
        /// </summary>
        public int quickCombatNum; // 快速战斗允许使用次数
        public int createequipment; // 几率直接合成
        public int dungeons; // 副本加速
        public bool arenaNoCD; // 立即完成战魂CD
        public int herostore; // 英雄商店
        public int friendshipStore; // 情义商店
        public int hangyield; // 挂机收益
        public int buyGoldTimes; // 金币购买次数
        public int buyDungeonTimes; // 副本购买次数
        public string vipPic; // 头像框
        public bool isCanAutoUseArtifactSkill; // 战魂技能是否可以自动释放
        public float shenqizdcn; // 神器远航自动出航
        public int theResurrection; // 重生
        public int maze; // 迷宫探险
        public int sailingTime; // 远航
        public int snatchBoss; // 夺宝BOSS战
}
