/*
 * Base data for one reward tier: id, description, preview items, and a public state that the
 * managers overwrite. CompareOrder supplies the list sort, and AddRewards turns config item values
 * into preview EquipmentInfo entries.
 */
using System.Collections.Generic;

/// <summary>
/// 一项奖励：id、描述、奖励物品与领取状态
/// </summary>
public class CommonRewardInfoBase
{
    protected int id;
    protected string des = string.Empty;
    protected List<EquipmentInfo> rewardList = new List<EquipmentInfo>();

    public RewardState RewardState = RewardState.CanNotGet;

    public int ID
    {
        get { return id; }
    }

    public string Des
    {
        get { return des; }
    }

    public List<EquipmentInfo> RewardList
    {
        get { return rewardList; }
    }

    /// <summary>
    /// 奖励列表的顺序：可领取的在前，其次未达成，已领取的在最后；同状态按id
    /// </summary>
    public static int CompareOrder(CommonRewardInfoBase _a, CommonRewardInfoBase _b)
    {
        // CanGet maps to 0, IsGoted to 2 and any other state to 1. So CanGet id 5 sorts before
        // CanNotGet id 1, and ties fall back to ascending id.
        int a = _a.RewardState == RewardState.CanGet ? 0 : (_a.RewardState == RewardState.IsGoted ? 2 : 1);
        int b = _b.RewardState == RewardState.CanGet ? 0 : (_b.RewardState == RewardState.IsGoted ? 2 : 1);
        return a != b ? a.CompareTo(b) : _a.ID.CompareTo(_b.ID);
    }

    protected void AddRewards(List<ItemValue> _items)
    {
        for (int i = 0; i < _items.Count; i++)
        {
            rewardList.Add(new EquipmentInfo(_items[i].eid, _items[i].count, EquipmentBelongTo.PREVIEW));
        }
    }
}
