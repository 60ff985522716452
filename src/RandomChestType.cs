/// <summary>
/// 宝箱种类，值为抽奖配置（DrawRef）的id；英雄卡牌的值与 randomChestMng.curOpenHeroCardRuneType 的2一致
/// </summary>
public enum RandomChestType
{
    DiamomdHeroSelect = 2,
    S2_CHEST_TYPE_ADDITION_GOLD_CHEST = 3,
}
