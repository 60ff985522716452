/*
 * An asset table of dungeon rows. A row carries its DungeonsType, group id, scene, boss and
 * monster fields, rank and force limits, offline rewards, a drop multiplier, and the ItemValue
 * list for the drop preview.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DungeonRefTable : AssetTable
{
    public List<DungeonRef> infoList = new List<DungeonRef>();
}

[Serializable]
public class DungeonRef
{
    public int id;
    public int index;
    /// <summary>
    /// Stored as the enum. A row that never sets it holds NORMAL, the 0 value.
    /// </summary>
    public DungeonsType dungeonsType;
    public int dugnengroupID;
    public string dungenName = string.Empty;
    public string dungeonDes = string.Empty;
    public string dungeonIcon = string.Empty;
    public int dungeonLvl;
    public int dungeonScene;
    public int front;
    public int boss;
    public int boosId;
    public int bossCount;
    public int mosterModelID;
    public int rankRestriction;
    public int forceLimitation;
    public int offLineExpReward;
    public int offLineMoneyReward;
    public float dropmulti;
    public List<ItemValue> dropListShow = new List<ItemValue>();
}
