/*
 * CrossServerActiveData turns one d41b push into plain fields: the numbers are cast to int and the
 * two lists are taken over from the packet. CrossServerActiveInfo holds one such object and reads
 * all its values through properties. The first push is kept whole. Update then merges each later
 * push into it field by field instead of swapping the object.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 全服充值排行的服务端数据(d41b)
/// </summary>
public class CrossServerActiveData
{
    public int rank;
    public int startTime;
    public int endTime;
    public int rechargeNum;
    public string desc;
    public List<global_rewards_info> rewardList = new List<global_rewards_info>();
    public List<recharge_global_rank_list> rankList = new List<recharge_global_rank_list>();

    public CrossServerActiveData(pt_recharge_global_rank_info_d41b _pt)
    {
        rank = (int)_pt.rank;
        startTime = (int)_pt.start_time;
        endTime = (int)_pt.end_time;
        rechargeNum = (int)_pt.recharge_num;
        desc = _pt.desc;
        // Both lists are assigned, not filled, so the empty lists made by the field initializers
        // are dropped and this object holds the packet's own list objects.
        rewardList = _pt.global_rewards_info;
        rankList = _pt.recharge_global_rank_list;
    }
}

/// <summary>
/// 全服充值排行活动。type 0为全量数据,其余为增量:自己的数据总是更新,排行和奖励只在推送带有时替换
/// </summary>
public class CrossServerActiveInfo
{
    protected CrossServerActiveData serverData;

    public CrossServerActiveInfo(CrossServerActiveData _data)
    {
        serverData = _data;
    }

    /// <summary>
    /// Update never touches startTime, endTime or desc, so these keep the values of the data passed
    /// to the constructor.
    /// </summary>
    public void Update(CrossServerActiveData _data)
    {
        // The player's own rank and recharge amount are overwritten on every push, even when the
        // lists below are left alone.
        serverData.rank = _data.rank;
        serverData.rechargeNum = _data.rechargeNum;
        // An empty list means "no change": a push with 0 rank entries keeps the previous ranking.
        // For the same reason, Update can never turn a filled ranking back into an empty one.
        if (_data.rankList.Count > 0)
        {
            serverData.rankList = _data.rankList;
        }
        if (_data.rewardList.Count > 0)
        {
            serverData.rewardList = _data.rewardList;
        }
    }

    /// <summary>
    /// Returns the raw start time as an int, not a flag, despite its name. HasEnd below is the same
    /// for the end time.
    /// </summary>
    public int HasStart
    {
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

    public int MySelfRank
    {
        get { return serverData.rank; }
    }

    public int MySelfRechargeNum
    {
        get { return serverData.rechargeNum; }
    }

    public List<global_rewards_info> RewardList
    {
        get { return serverData.rewardList; }
    }

    public List<recharge_global_rank_list> RankList
    {
        get { return serverData.rankList; }
    }
}
