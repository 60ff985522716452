/// <summary>
/// The family of an item (EquipmentRef.family). UNKNOWN stands for an item without a row.
/// </summary>
public enum EquipmentFamily
{
    UNKNOWN = -1,
    NONE = 0,
    NO = 1,
    WEAPON = 10,
    ARMOR = 11,
    JEWELRY = 12,
    COSMETIC = 13,
    PET = 14,
    POTION = 16,
    MATERIAL = 17,
    TASK = 18,
    GEM = 19,
    MOUNT = 20,
    NORMAL = 21,
    SYNTHESIS = 22,
    CONSUMABLES = 23,
    ENTOURAGE = 24,
    ARM = 25,
    ARTIFACT = 26,
    CAMPCALLED = 27,
    GUILDCALLED = 28,
    GODCOSTUME = 29,
    HERORUNE = 30,
    NAMECARD = 31,
    PLAYERICON = 32,
}
