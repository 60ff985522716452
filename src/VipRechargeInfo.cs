/*
 * Wraps one VIPexpRef config row: level, daily reward, attributes and description are read
 * straight from the row, while the level rewards are converted once in the constructor into
 * preview EquipmentInfo items, and the claimed flag is set from outside by VipRechargeMng.
 */
using System.Collections.Generic;

/// <summary>
/// 一个VIP等级:等级奖励、每日奖励、属性加成、特权描述,以及等级奖励是否已领取
/// </summary>
public class VipRechargeInfo
{
    protected VIPexpRef refData;
    protected bool isGetedReward = false;
    protected List<EquipmentInfo> vipreward = new List<EquipmentInfo>();

    public VipRechargeInfo(VIPexpRef _ref)
    {
        refData = _ref;
        for (int i = 0; i < _ref.rewards.Count; i++)
        {
            vipreward.Add(new EquipmentInfo(_ref.rewards[i].eid, _ref.rewards[i].count, EquipmentBelongTo.PREVIEW));
        }
    }

    public int Level
    {
        get { return refData.level; }
    }

    /// <summary>
    /// 等级奖励
    /// </summary>
    public List<EquipmentInfo> Vipreward
    {
        get { return vipreward; }
    }

    /// <summary>
    /// 每日奖励
    /// </summary>
    public List<ItemValue> DalilyVipReward
    {
        get { return refData.dailyreward; }
    }

    /// <summary>
    /// 属性加成
    /// </summary>
    public List<AttributePair> VipAttrList
    {
        get { return refData.vipadd; }
    }

    /// <summary>
    /// 特权描述,各条以|分隔
    /// </summary>
    public string VipDesList
    {
        get { return refData.vipDes; }
    }

    /// <summary>
    /// 等级奖励已领取
    /// </summary>
    public bool IsGetedReward
    {
        get { return isGetedReward; }
        set { isGetedReward = value; }
    }

    /// <summary>
    /// 已达到该VIP等级且等级奖励未领取(VIP0没有等级奖励)
    /// </summary>
    public bool IsCanGetReward
    {
        // Needs all three: not claimed, level above 0 and the main player's VIP level at least
        // this one; e.g. VipLev 3 makes levels 1 to 3 claimable but not 4.
        get { return !isGetedReward && Level > 0 && GameCenter.mainPlayerMng.MainPlayerInfo.VipLev >= Level; }
    }
}
