/*
 * One equipment improvement reward tier. It is built from an EquipImpRewardRef whose id, text and
 * rewards fill the CommonRewardInfoBase fields, and it keeps its previous and next tier links.
 * EquipImpComparer sorts tiers only by delegating to CommonRewardInfoBase.CompareOrder, and
 * provides one shared static instance.
 */
using System.Collections.Generic;

/// <summary>
/// 装备提升奖励：一档档依次开放（PreID 为前一档，NextID 为1表示后面还有）
/// </summary>
public class EquipImpRewardInfo : CommonRewardInfoBase
{
    protected int preID;
    protected int nextID;

    public EquipImpRewardInfo(EquipImpRewardRef _ref)
    {
        id = _ref.id;
        des = _ref.des;
        preID = _ref.preID;
        nextID = _ref.nextID;
        AddRewards(_ref.reward);
    }

    public int PreID
    {
        get { return preID; }
    }

    public int NextID
    {
        get { return nextID; }
    }
}

/// <summary>
/// 可领取的排在前面，其次未达成，已领取的在最后；同状态按id
/// </summary>
public class EquipImpComparer : IComparer<EquipImpRewardInfo>
{
    public static readonly EquipImpComparer Instance = new EquipImpComparer();

    public int Compare(EquipImpRewardInfo _a, EquipImpRewardInfo _b)
    {
        return CommonRewardInfoBase.CompareOrder(_a, _b);
    }
}
