/// <summary>
/// 获得物品时的奖励展示方式,None为不展示
/// </summary>
public enum GiftType
{
    /// <summary>
    /// Zero is the default, so an unset value shows nothing.
    /// </summary>
    None = 0,
    EffctCommon = 1,//普通奖励展示
    EffectGodinstalled = 2,//仙灵奖励展示
    EffectRewardBox = 3,//宝箱奖励展示
}
