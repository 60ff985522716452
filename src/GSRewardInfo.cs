/*
 * Builds a reward entry from a GSRewardRef. It copies the id, the text and the required power
 * value, and it adds the rewards through the base class. GSRewardComparer sorts the entries with
 * the shared base ordering.
 */
using System.Collections.Generic;

/// <summary>
/// 战力冲刺奖励：战力达到 GS 后可领取
/// </summary>
public class GSRewardInfo : CommonRewardInfoBase
{
    protected int gs;

    public GSRewardInfo(GSRewardRef _ref)
    {
        id = _ref.id;
        des = _ref.des;
        gs = _ref.gs;
        AddRewards(_ref.reward);
    }

    public int GS
    {
        get { return gs; }
    }
}

/// <summary>
/// 可领取的排在前面，其次未达成，已领取的在最后；同状态按id
/// </summary>
public class GSRewardComparer : IComparer<GSRewardInfo>
{
    /// <summary>
    /// The comparer holds no state, so one shared instance serves every sort.
    /// </summary>
    public static readonly GSRewardComparer Instance = new GSRewardComparer();

    public int Compare(GSRewardInfo _a, GSRewardInfo _b)
    {
        return CommonRewardInfoBase.CompareOrder(_a, _b);
    }
}
