/// <summary>
/// 闯关奖励的种类（pt_barrier_rewards_info_f12d.type）
/// </summary>
public enum PassRewardType
{
    Achievement = 1,
    Activity = 2,
}
