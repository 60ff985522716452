/*
 * Wraps one of three server messages for a dungeon: attempt counts, a matched player, or a
 * settlement drop. Each constructor fills only its own field, so only the matching group of
 * properties has data and the others read a null field. Count properties read copy_times directly,
 * while name, levels and content come from config rows looked up by group_id.
 */
using System.Collections.Generic;
using UnityEngine;

public class DungeonInfo
{
    protected DungeonGroupRef refData;
    protected DungeonRef refNumDate;
    protected st.net.NetBase.copy_times serverData;
    protected st.net.NetBase.match_succ_list serverMatchPlayerData;
    protected st.net.NetBase.item_list serverDrop;

    public DungeonInfo(st.net.NetBase.copy_times _serverData)
    {
        serverData = _serverData;
    }
    
    public DungeonInfo(st.net.NetBase.match_succ_list _serverData)
    {
        serverMatchPlayerData = _serverData;
    }

    public DungeonInfo(st.net.NetBase.item_list _serverData) 
    {
        serverDrop = _serverData;
    }

    protected DungeonGroupRef RefDate
    {
        get
        {
            // refData is not assigned in this class, so while it stays null every access repeats
            // the lookup by group_id.
            if (refData == null) return ConfigMng.Instance.GetDungeonGroupRef((int)serverData.group_id);
            return refData;
        }
    }

    public DungeonRef RefNumDate
    {
        get
        {
            // group_id is also used as the key into the per-dungeon table.
            if (refNumDate == null) return ConfigMng.Instance.GetDungeonRef((int)serverData.group_id);
            return refNumDate;
        }
    }

    public void Update(st.net.NetBase.copy_times _serverData) { serverData = _serverData; }
    /// <summary>
    /// Adds the returned times to the current count; for example 2 plus 3 gives 5. serverData must
    /// already be set.
    /// </summary>
    public void Update(pt_ret_fast_copy_e127 _data) { serverData.times = serverData.times + _data.times; }

    public int DGGroupID { get { return (int)serverData.group_id; } }
    public int DGFreeNum { get { return (int)serverData.times; } }
    public int BuyDungeonTime { get { return (int)serverData.buy_times; } }
    public int AddChallengeDungeonTime { get { return (int)serverData.next_recover_time; } }
    public ulong MostHurt { get { return serverData.my_history_record; } }

    public int DungenID { get { return RefDate == null ? 0 : RefDate.id; } }
    public string DungeonName { get { return RefDate == null ? string.Empty : RefDate.name; } }
    public string DungeonIcon { get { return RefDate == null ? string.Empty : RefDate.icon; } }
    /// <summary>
    /// -1 marks a missing config row for all three difficulty levels.
    /// </summary>
    public int Normal { get { return RefDate == null ? -1 : RefDate.normalLev; } }
    public int Hard { get { return RefDate == null ? -1 : RefDate.hardLev; } }
    public int Hero { get { return RefDate == null ? -1 : RefDate.heroLev; } }
    public int FreeTimes { get { return RefDate == null ? 0 : RefDate.freeTimes; } }

    public int DGContentID { get { return RefNumDate == null ? 0 : RefNumDate.id; } }
    public int DGDifficultLv { get { return RefNumDate == null ? 0 : RefNumDate.dungeonLvl; } }
    public int DGPersonInto { get { return RefNumDate == null ? 0 : RefNumDate.dungeonScene; } }
    public string DGContentIntro { get { return RefNumDate == null ? string.Empty : RefNumDate.dungeonDes; } }
    /// <summary>
    /// Returns null, not an empty list, when the row is missing.
    /// </summary>
    public List<ItemValue> DropListShow { get { return RefNumDate == null ? null : RefNumDate.dropListShow; } }

    public int MosterModelID { get { return RefNumDate == null ? -1 : RefNumDate.mosterModelID; } }
    /// <summary>
    /// These three need the match_succ_list constructor, and the two settlement properties below
    /// need the item_list one.
    /// </summary>
    public string MatchSuccPlayerName { get { return serverMatchPlayerData.name; } }
    public int MatchSuccPlayerLev { get { return (int)serverMatchPlayerData.lev; } }
    public int MatchSuccPlayerProf { get { return (int)serverMatchPlayerData.prof; } }

    public int DGSettlementItemID { get { return (int)serverDrop.item_id; } }
    public int DGSettlementItemNum { get { return (int)serverDrop.item_num; } }
}
