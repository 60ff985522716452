/// <summary>
/// What a guild function row does when used.
/// </summary>
public enum GuildFunctionType
{
    OpenWnd = 1,
    Receive = 2,
    GetWage = 3,
    Chairman = 4,
    OpenHero = 5,
    OpenTask = 6,
}
