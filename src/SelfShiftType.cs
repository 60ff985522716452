/// <summary>
/// Lists four self-shift modes, BLINK 0 to NO 3.
/// </summary>
public enum SelfShiftType
{
    BLINK = 0,
    PATH = 1,
    DIRECTION = 2,
    NO = 3,
}
