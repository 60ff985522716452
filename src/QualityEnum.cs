/// <summary>
/// Quality grades (1 white ... 4 purple, 5 orange, 6 red), as in EquipmentInfo.ItemColorStr.
/// </summary>
public enum QualityEnum
{
    PURPLE = 4,
}
