/// <summary>
/// 奖励界面（与其预制上的格子）所属的奖励系统
/// </summary>
public enum RewardSystemType
{
    /// <summary>
    /// 佣兵升星
    /// </summary>
    HeroAwake,
    /// <summary>
    /// 装备提升
    /// </summary>
    EquipImp,
    /// <summary>
    /// 战力冲刺
    /// </summary>
    Gs,
    /// <summary>
    /// 在线奖励
    /// </summary>
    OnlineReward,
    /// <summary>
    /// 等级奖励
    /// </summary>
    PlayerLevelReward,
}
