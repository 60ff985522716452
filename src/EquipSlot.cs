/// <summary>
/// Equipment slots: 1-10 the worn gear (the bag and equip windows walk them by number), 11 wing,
/// 12 badge, 13 the count (not a slot), 21-32 the god equipment positions.
/// </summary>
public enum EquipSlot
{
    None = 0,
    none = 0,
    weapon = 1,
    wing = 11,
    badge = 12,
    count = 13,
    godgloves = 21,
    godhelmet = 22,
    godpauldrons = 23,
    godarmor = 24,
    godlegarmor = 25,
    godboots = 26,
    godbelt = 27,
    godarms = 28,
    godbracelet = 29,
    godnecklace = 30,
    godaccessories = 31,
    goddeputy = 32,
}
