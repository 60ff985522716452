/// <summary>
/// 双倍活动作用的玩法（gm_act_double_des.type：1竞技场，2主线副本，3好友副本）
/// </summary>
public enum DoubleRechargeType
{
    /// <summary>
    /// 0 is not one of the listed gm_act_double_des types.
    /// </summary>
    NONE = 0,
    ARENE = 1,
    MAINDUNGEON = 2,
    DUNGEON_FRIEND = 3,
}
