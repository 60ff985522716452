/// <summary>
/// The buildings of the home.
/// </summary>
public enum HomeBulidType
{
    RULING = 1,
    QUARTS = 2,
    FARM = 3,
    TACTICAL = 4,
}
