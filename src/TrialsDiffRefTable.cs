/*
 * Declares a table of TrialsDiffRef rows and TrialsDiffStepRef, which describes one difficulty of
 * a trial with its name, description, open level, prerequisite dungeon and reward icon and count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class TrialsDiffRefTable : AssetTable
{
        public List<TrialsDiffRef> infoList = new List<TrialsDiffRef>();
}

[System.Serializable]
public class TrialsDiffStepRef
{
        public int trialId;
        public int diffID; // 难度
        public string diffName; // 难度名称
        public string des; // 描述
        public int diffOpenLev; // 难度开启等级
        public int dungeonId; // 前置副本Id
        public string produceIcon; // 奖励图标
        public int produceNum; // 奖励数量
}
