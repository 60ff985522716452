/*
 * Builds a hero star-up reward entry from its config row: id and text come from the row, and the
 * items come from the achievement the row links to. With no such achievement the entry has no
 * items. HeroAwakeComparer sorts entries through the shared CompareOrder and offers one reusable
 * instance.
 */
using System.Collections.Generic;

/// <summary>
/// 佣兵升星奖励：奖励物品是关联成就的奖励
/// </summary>
public class HeroAwakeRewardInfo : CommonRewardInfoBase
{
    public HeroAwakeRewardInfo(HeroStarRewardRef _ref)
    {
        id = _ref.id;
        des = _ref.des;
        AchievementRef achievement = ConfigMng.Instance.GetAchievementRef(_ref.attachAchievement);
        if (achievement != null)
            AddRewards(achievement.itemID);
    }
}

/// <summary>
/// 可领取的排在前面，其次未达成，已领取的在最后；同状态按id
/// </summary>
public class HeroAwakeComparer : IComparer<HeroAwakeRewardInfo>
{
    public static readonly HeroAwakeComparer Instance = new HeroAwakeComparer();

    public int Compare(HeroAwakeRewardInfo _a, HeroAwakeRewardInfo _b)
    {
        return CommonRewardInfoBase.CompareOrder(_a, _b);
    }
}
