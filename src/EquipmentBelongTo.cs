/// <summary>
/// Where an item instance lives.
/// </summary>
public enum EquipmentBelongTo
{
    PREVIEW = 0,
    BACKPACK = 1,
    EQUIP = 2,
    MountPiece = 3,
}
