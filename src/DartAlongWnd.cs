/// <summary>
/// Window type with no members, so all its behaviour comes from GUIBase.
/// </summary>
public class DartAlongWnd : GUIBase
{
}
