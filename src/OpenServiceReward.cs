/// <summary>
/// Claim state of an open-server carnival module's reward (the server's prize_stat).
/// </summary>
public enum OpenServiceReward
{
    Cannot = 0,     //未达成
    /// <summary>
    /// 未领取，即可领取（达成条件时）
    /// </summary>
    NoReceive = 1,
    Canget = 1,
    HasReceive = 2, //已领取
}
