/// <summary>
/// An actor's base values (level, experience, currencies, points). The number is the server's
/// resource/base id (pt_update_base_d01d property type, resource_list type, item ServerResID).
/// </summary>
public enum ActorBaseTag
{
    Level = 1,
    Exp = 2,
    Coin = 3,
    Diamond = 4,
    BindDiamond = 5,
    CurHP = 6,
    CurMP = 7,
    FightValue = 8,
    VipLevel = 9,
    VipExp = 10,
    MilitaryLv = 11,
    PeakLv = 12,
    DungeonID = 13,
    TalentPoint = 14,
    FriendCoin = 15,
    GoblinStore = 16,
    EquipMeltingValue = 17,
    HeroSummonPoint = 18,
    HeroExChangePoint = 19,
    HeroFettersPoint = 20,
    HeroSkillPoint = 21,
    Honor = 22,
    Emblem = 23,
    HomeMatriel = 24,
    ChallengeBossState = 25,
    TOTAL = 26,
}
