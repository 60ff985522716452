/// <summary>
/// Ids of the arena and artifact messages that their handlers read.
/// </summary>
public enum StNetHMtype
{
    H_ArenaGetRewardsInfo = 0xF073,
    H_ArenaGetShopInfo = 0xF075,
    H_ArenaGetTaskInfo = 0xF074,
    H_RefreshShenQiInfo = 0xF118,
    H_ShenQiAwakenUpdate = 0xF05E
}
