/// <summary>
/// 连续充值天数奖励的一档
/// </summary>
public class RechargeDayInfo
{
    protected RechargeDaysRewardRef refData;

    /// <summary>
    /// _prof：主角职业（各职业同一档）
    /// </summary>
    public RechargeDayInfo(RechargeDaysRewardRef _ref, int _prof)
    {
        refData = _ref;
    }

    public int ID
    {
        get { return refData.id; }
    }

    /// <summary>
    /// 需要连续充值的天数
    /// </summary>
    public int Days
    {
        get { return refData.rechargeDays; }
    }
}
