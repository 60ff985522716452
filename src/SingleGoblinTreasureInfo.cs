/*
 * Holds the server state of the goblin treasure activity and exposes it to the UI.
 * SingleGoblinTreasureData copies the f123 packet field by field and casts the numbers to int.
 * SingleGoblinTreasureInfo wraps one such object: each Update rebuilds a preview item list from
 * the random items, and every other property reads straight from the stored data. Calling Update
 * again replaces the whole snapshot.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 地精夺宝活动的服务端数据(f123)
/// </summary>
public class SingleGoblinTreasureData
{
    public int startTime;
    public int endTime;
    public string desc;
    public int myRank;
    public int myTimes;
    public int oneTimesCost;
    public int tenTimesCost;
    public List<item_list> oneTimesItems = new List<item_list>();
    public List<item_list> tenTimesItems = new List<item_list>();
    public List<item_list> randItems = new List<item_list>();
    public List<treasure_exchange_des> exchange = new List<treasure_exchange_des>();
    public List<treasure_rank_reward_des> rankReward = new List<treasure_rank_reward_des>();
    public List<treasure_ranking_des> rankingList = new List<treasure_ranking_des>();

    public SingleGoblinTreasureData(pt_gm_act_treasure_f123 _pt)
    {
        startTime = (int)_pt.startTime;
        endTime = (int)_pt.endTime;
        desc = _pt.desc;
        myRank = (int)_pt.my_rank;
        myTimes = (int)_pt.my_times;
        oneTimesCost = (int)_pt.one_times_cost;
        tenTimesCost = (int)_pt.ten_times_cost;
        // The lists are assigned by reference, so this object shares them with the packet. The
        // empty lists created at declaration are replaced.
        oneTimesItems = _pt.one_times_items;
        tenTimesItems = _pt.ten_times_items;
        randItems = _pt.rand_items;
        exchange = _pt.exchange;
        rankReward = _pt.rank_reward;
        rankingList = _pt.ranking_list;
    }
}

/// <summary>
/// 地精夺宝活动:寻宝消耗与奖励、积分排行、兑换
/// </summary>
public class SingleGoblinTreasureInfo
{
    protected SingleGoblinTreasureData serverData;
    /// <summary>
    /// Preview items built from randItems. Update clears and refills this same list, so a caller
    /// holding ItemCollection sees the new contents and never gets a new list.
    /// </summary>
    protected List<EquipmentInfo> itemCollection = new List<EquipmentInfo>();

    public SingleGoblinTreasureInfo(SingleGoblinTreasureData _data)
    {
        Update(_data);
    }

    public void Update(SingleGoblinTreasureData _data)
    {
        serverData = _data;
        // Clearing first stops items from piling up across repeated Updates.
        itemCollection.Clear();
        for (int i = 0; i < _data.randItems.Count; i++)
        {
            item_list item = _data.randItems[i];
            // Each entry becomes a preview-only EquipmentInfo that carries the item's id, count
            // and level.
            itemCollection.Add(new EquipmentInfo((int)item.item_id, (int)item.item_num, EquipmentBelongTo.PREVIEW, (int)item.item_lev));
        }
    }

    public int HasStart
    {
        // Returns the stored start time as an int, not as a yes/no value.
        get { return serverData.startTime; }
    }

    public int HasEnd
    {
        get { return serverData.endTime; }
    }

    public string Des
    {
        get { return serverData.desc; }
    }

    /// <summary>
    /// 我的积分名次,0为未上榜
    /// </summary>
    public int MyRank
    {
        get { return serverData.myRank; }
    }

    /// <summary>
    /// 我今天的寻宝次数
    /// </summary>
    public int MyTimes
    {
        get { return serverData.myTimes; }
    }

    public int OneTimesCost
    {
        get { return serverData.oneTimesCost; }
    }

    public int TenTimesCost
    {
        get { return serverData.tenTimesCost; }
    }

    /// <summary>
    /// 单次寻宝赠送的物品,没有时为null
    /// </summary>
    public EquipmentInfo OneTimesItem
    {
        get { return GetFirstItem(serverData.oneTimesItems); }
    }

    /// <summary>
    /// 十次寻宝赠送的物品,没有时为null
    /// </summary>
    public EquipmentInfo TenTimesItem
    {
        get { return GetFirstItem(serverData.tenTimesItems); }
    }

    /// <summary>
    /// 可能寻到的物品
    /// </summary>
    public List<EquipmentInfo> ItemCollection
    {
        get { return itemCollection; }
    }

    public List<treasure_exchange_des> ExChangeItem
    {
        get { return serverData.exchange; }
    }

    public List<treasure_rank_reward_des> RankRewardCollection
    {
        get { return serverData.rankReward; }
    }

    public List<treasure_ranking_des> RankInfoCollection
    {
        get { return serverData.rankingList; }
    }

    /// <summary>
    /// Only the first entry of the list is used and any further entries are ignored. Each call
    /// builds a fresh EquipmentInfo.
    /// </summary>
    protected EquipmentInfo GetFirstItem(List<item_list> _list)
    {
        if (_list.Count == 0)
        {
            return null;
        }
        return new EquipmentInfo((int)_list[0].item_id, (int)_list[0].item_num, EquipmentBelongTo.PREVIEW, (int)_list[0].item_lev);
    }
}
