/// <summary>
/// Three show types, HANGINGPOINT 0, SKIN 1, NO 2.
/// </summary>
public enum ShowType
{
    HANGINGPOINT = 0,
    SKIN = 1,
    NO = 2,
}
