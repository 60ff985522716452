/// <summary>
/// The newbie guide's dark cover: a panel whose clip region (baseClipRegion) is the hole left
/// over the widget the guide points at.
/// </summary>
public class UIPanelEx : UIPanel
{
}
