/// <summary>
/// The system a growth row (Growth table) measures.
/// </summary>
public enum GrowthType
{
    LEVELEXP = 1,
    STRENGTHEN = 2,
    CHARGESTAR = 3,
    RECAST = 4,
    DIAMONDS = 5,
    MOUNTLEVEL = 6,
    MOUNTEQUIP = 7,
    SIKLL = 8,
    SOULLINK = 9,
    PETGROWTH = 10,
    MILITARYRANK = 11,
    RELIC = 12,
    ACHIEVEMENT = 13,
    LEGIONPLUS = 14,
    TITLE = 15,
}
