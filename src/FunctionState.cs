/// <summary>
/// 功能预告的状态（storyRewardMng.isFunctionNoticeState）；0为未达成
/// </summary>
public enum FunctionState
{
    /// <summary>
    /// 可以领取奖励
    /// </summary>
    OpenState = 1,
    /// <summary>
    /// 已全部领取，不再显示
    /// </summary>
    ClearState = 2,
}
