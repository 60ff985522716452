/// <summary>
/// The bind rule of an item (EquipmentRef.bind); no value is named by the callers.
/// </summary>
public enum EquipmentBindType
{
}
