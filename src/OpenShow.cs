/// <summary>
/// How the contents of an opened item are shown (EquipmentRef.openShow).
/// </summary>
public enum OpenShow
{
    None = 0,
}
