/// <summary>
/// Values of NewGuideRef.subWndType with a meaning of their own for the guide.
/// </summary>
public static class GuideSonWndType
{
    /// <summary>
    /// No sub-window: the step clicks a widget of the main screen.
    /// </summary>
    public const SubGUIType MAIN = SubGUIType.NONE;
}
