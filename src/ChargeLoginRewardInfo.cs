/// <summary>
/// 充值红包（充值后登录领取）的一档
/// </summary>
public class ChargeLoginRewardInfo
{
    protected ChargeLoginRedRewardRef refData;

    /// <summary>
    /// _prof：主角职业（各职业同一档）
    /// </summary>
    public ChargeLoginRewardInfo(ChargeLoginRedRewardRef _ref, int _prof)
    {
        refData = _ref;
    }

    public int ID
    {
        get { return refData.id; }
    }

    /// <summary>
    /// 第几天可领
    /// </summary>
    public int Day
    {
        get { return refData.day; }
    }
}
