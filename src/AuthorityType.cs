/// <summary>
/// What a shop cell asks of the buyer beside its price (authorityLevel gives the level).
/// </summary>
public enum AuthorityType
{
    NO = 0,
    VIP = 1,
    MILITARY = 2,
    LEGENDARY = 3,
}
