/// <summary>
/// How a guide step points at its widget (NewGuideRef.expression).
/// </summary>
public enum GuideTipType
{
    ARROW = 1,
    TEXT = 2,
    ARROWANDTEXT = 3,
    SLIDE = 4,
}
