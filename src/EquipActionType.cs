/// <summary>
/// What using an item does (EquipmentRef.action); None: it cannot be used.
/// </summary>
public enum EquipActionType
{
    None = 0,
    add_dress = 1,
}
