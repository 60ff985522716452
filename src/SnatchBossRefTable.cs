/*
 * Defines the boss table as a list of rows, each naming a boss, rebirth value, scene and time,
 * three integer reward lists, and drop rates kept as a list of DropRate values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class SnatchBossRefTable : AssetTable
{
        public List<SnatchBossRef> infoList = new List<SnatchBossRef>();
}

[System.Serializable]
public class SnatchBossRef
{
        public int id;
        public int bossid;
        public int rebirth; // 转生
        public int sceneid;
        public int time;
        public List<int> rewardOne = new List<int>();
        public List<int> rewardTwo = new List<int>();
        public List<int> rewardThree = new List<int>();
        public List<DropRate> dropRate = new List<DropRate>(); 
}

[Serializable]
public class DropRate
{
    public int reward1DropRate = 0 ;   
    public int reward2DropRate = 0 ;
    public int reward3DropRate = 0 ;
    public int reward4DropRate = 0 ;
    /// <summary>
    /// Leaves every rate at 0, the same as the field initializers give.
    /// </summary>
    public DropRate(){ }
    /// <summary>
    /// Copies the four arguments into the rates in order, so new DropRate(10, 20, 30, 40) sets
    /// reward1DropRate to 10 and reward4DropRate to 40.
    /// </summary>
    public DropRate(int _reward1DropRate,int _reward2DropRate,int _reward3DropRate,int _reward4DropRate)
    {
        reward1DropRate= _reward1DropRate;
        reward2DropRate= _reward2DropRate;
        reward3DropRate= _reward3DropRate;
        reward4DropRate= _reward4DropRate;
    }
}
