/*
 * Holds trial rows: a trial id, its difficulty count, an entry level, a name and description, a
 * drop library id and the player level that opens it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class TrialsRefTable : AssetTable
{
        public List<TrialsRef> infoList = new List<TrialsRef>();
}

[System.Serializable]
public class TrialsRef
{
        public int trialId;
        public int diffCount; // 难度数量
        public int intoNum; // 进入等级
        public string trialName; // 试炼名称
        public string trialDes; // 试炼描述
        public int reelID; // 掉落库ID
        public int openLevel; // 玩家等级开启
}
