/// <summary>
/// The kind of a dungeon (DungeonRef.dungeonsType). NORMAL is 0.
/// </summary>
public enum DungeonsType
{
    NORMAL = 0,
    Dungeons_Main = 1,
    HERO = 2,
    BREAK = 3,
    GUILD = 4,
    GUILDWAR = 5,
    MILITARY = 6,
    WORLDBOSS = 7,
    LIMITBOSS = 8,
    MELLEBOSS = 9,
}
