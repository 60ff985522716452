/// <summary>
/// How an item is recycled (EquipmentRef.recycleType); 0 is none.
/// </summary>
public enum GoodsRecycleType
{
    NONE = 0,
}
