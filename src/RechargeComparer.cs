/*
 * Orders recharge tiers by ChargeAmount ascending, then by ID. For example, amounts 30 and 6 put 6
 * first, and equal amounts fall back to comparing IDs.
 */
using System.Collections.Generic;

/// <summary>
/// 充值档位按充值额度从小到大排列,额度相同按ID
/// </summary>
public class RechargeComparer : IComparer<RechargeInfo>
{
    public static readonly RechargeComparer Instance = new RechargeComparer();

    public int Compare(RechargeInfo _x, RechargeInfo _y)
    {
        int value = _x.ChargeAmount.CompareTo(_y.ChargeAmount);
        if (value != 0)
        {
            return value;
        }
        return _x.ID.CompareTo(_y.ID);
    }
}
