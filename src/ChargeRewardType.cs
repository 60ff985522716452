/// <summary>
/// 充值奖励的种类（红点与首个可领取项按种类计算）
/// </summary>
public enum ChargeRewardType
{
    /// <summary>
    /// 周卡
    /// </summary>
    Week,
    /// <summary>
    /// 月卡
    /// </summary>
    Month,
    /// <summary>
    /// 充值红包
    /// </summary>
    ChargeLoginReward,
    /// <summary>
    /// 连续充值
    /// </summary>
    ContinueReward,
    /// <summary>
    /// 充值天数
    /// </summary>
    DaysCharge,
}
