/// <summary>
/// The grid the item icons (ItemUI) are created under; it lays them out as a UIGrid does.
/// </summary>
public class UIExGrid : UIGrid
{
}
