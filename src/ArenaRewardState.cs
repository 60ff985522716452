/// <summary>
/// 竞技场奖励/任务的领取状态(服务端的状态值直接转换)
/// </summary>
public enum ArenaRewardState
{
    NoReward = 0,//未达成
    CanReceive = 1,//可领取
    Finish = 2,//已领取
}
