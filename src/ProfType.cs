/// <summary>
/// Professions (MainPlayerInfo.Prof).
/// </summary>
public static class ProfType
{
    public const int WARRIORF = 3;
    public const int MASTER = 6;
    public const int MAGEF = 9;
}
