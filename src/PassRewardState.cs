/// <summary>
/// 闯关奖励的状态（barrier_rewards_des.state）：0未达成，NotGet 已达成未领取，Geted 已领取
/// </summary>
public enum PassRewardState
{
    NotGet = 1,
    Geted = 2,
}
