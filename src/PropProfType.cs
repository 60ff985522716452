/// <summary>
/// Professions (MainPlayerInfo.Prof), in the order of the first-charge reward lists.
/// </summary>
public enum PropProfType
{
    WAR = 3,
    SORC = 6,
    TAOS = 9,
}
