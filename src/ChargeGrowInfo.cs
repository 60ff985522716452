/*
 * Gathers the configured reward tiers of one growth-fund step and answers questions about them.
 * The constructor keeps the config rows whose lev equals the step and sorts them by id. The
 * purchase text and VIP requirement come from the lowest-id row. isMostLev scans the whole table
 * for any higher lev, and isGetAllGrowReward compares the highest id with the recharge reward
 * manager's fetched id.
 */
using System.Collections.Generic;

/// <summary>
/// 成长基金当前一级（step）：这一级的各档奖励（grow_fund 配置中 lev 等于 step 的行）
/// </summary>
public class ChargeGrowInfo
{
    protected int step;

    /// <summary>
    /// 这一级的各档奖励，按id排列
    /// </summary>
    public List<ChargeGrowRewardRef> growList = new List<ChargeGrowRewardRef>();

    public ChargeGrowInfo(uint _step)
    {
        step = (int)_step;
        foreach (ChargeGrowRewardRef data in ConfigMng.Instance.GetRechargeGrowRefTable().Values)
        {
            if (data.lev == step)
                growList.Add(data);
        }
        growList.Sort((a, b) => a.id.CompareTo(b.id));
    }

    /// <summary>
    /// 购买这一级的条件描述
    /// </summary>
    public string costDes
    {
        get { return growList.Count > 0 ? growList[0].costDes : string.Empty; }
    }

    /// <summary>
    /// 购买这一级需要的VIP等级
    /// </summary>
    public int needVip
    {
        get { return growList.Count > 0 ? growList[0].needVip : 0; }
    }

    /// <summary>
    /// 已是最高一级（配置里没有下一级）
    /// </summary>
    public bool isMostLev
    {
        get
        {
            foreach (ChargeGrowRewardRef data in ConfigMng.Instance.GetRechargeGrowRefTable().Values)
            {
                if (data.lev > step)
                    return false;
            }
            return true;
        }
    }

    /// <summary>
    /// 这一级的奖励已全部领取
    /// </summary>
    public bool isGetAllGrowReward
    {
        // GrowFetchedId is treated as the highest id fetched so far. With tiers 101 to 103, a
        // fetched id of 103 gives true and 102 gives false. A step with no rows is never complete.
        get { return growList.Count > 0 && growList[growList.Count - 1].id <= GameCenter.rechargeRewardMng.GrowFetchedId; }
    }
}
