/*
 * Holds one guild dungeon row per entry: the dungeon id it points to, the boss icon, difficulty
 * and strategy text, and a first-kill reward list; GuildDungeonRefTable gathers the rows in
 * infoList.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class GuildDungeonRef
{  
	public Int32 id;//唯一标示
    
    public Int32 dungeonId;//副本Id
    
    public Int32 openCondition;//开启条件
    
    public String bossIcon;//Boss图标
    
    public String difficultDes;//难度说明
    
    public String strategyDes;//攻略说明
    
    public List<ItemValue> firstKillReward = new List<ItemValue>();//首杀奖励
}

public class GuildDungeonRefTable : AssetTable
{
    public List<GuildDungeonRef> infoList = new List<GuildDungeonRef>();
}
