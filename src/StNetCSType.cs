/// <summary>
/// Arena and artifact action codes of the generic action messages.
/// </summary>
public enum StNetCSType
{
    C_ArenaBuySpirit = 30101,
    C_ArenaPlayerRefreshInfo = 30102,
    C_BuyShenQiTrain = 30103,
    C_ReceiveArenaReward = 30104,
    C_ReceiveArenaShopReward = 30105,
    C_ReceiveArenaTask = 30106,
    C_RefreshArenaPersonalInfo = 30107,
    C_RequestArenaRewardInfo = 30108,
    C_ShenQiAwakenUpdateInfo = 30109
}
