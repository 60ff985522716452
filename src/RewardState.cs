/// <summary>
/// 一项奖励的领取状态，值与服务端的状态一致：0未达成，1可领取，2已领取
/// </summary>
public enum RewardState
{
    /// <summary>
    /// 未达成（等待）
    /// </summary>
    CanNotGet = 0,
    CanGet = 1,
    IsGoted = 2,
}
