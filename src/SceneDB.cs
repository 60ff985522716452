/*
 * Declares scene function, scene mark and scene type enums, each with explicit values.
 */
using System.Runtime.CompilerServices;
public enum SceneFunctionType
{
    NONE = 0,
    BLOCK = 1,
    TRIGGER = 2,
    OTHER = 3,
}
public enum SceneMarkType
{
    None = 0,
    Login = 1,
    City = 2,
    NewBie = 3,
    Normal = 4,
    infinite = 5,
    arena = 6,
    activity = 7,
}
public enum SceneType
{
    /// <summary>
    /// NONE is 100, so a default or zero-valued SceneType is PEACEFIELD, not NONE.
    /// </summary>
    NONE = 100,
    PEACEFIELD = 0,
    CAMPFIELD = 1,
    SCUFFLEFIELD = 2,
    CITY = 3,
    DUNGEONS = 4,
    ARENA = 5,
    BATTLEFIELD = 6,
    COUNTRYWARFIELD = 7,
    WORLDBOSS = 8,
    LIMITBOSS = 9,
    REINCARNATIONBOSS = 10,
    GLOBALGUILDBATTLE = 11,
    GLOBALARENA = 12,
    COMPLEXARENA = 13,
    MELLEBOSS = 14,
    MINING_GRAB = 15,
}
