/// <summary>
/// 结算的副本类别,决定结算界面的样式
/// </summary>
public enum AdventureType
{
    /// <summary>
    /// The values are explicit, and 0 (None) is also the value of an unset field.
    /// </summary>
    None = 0,//普通副本
    BREAK = 1,//突破
    STAR = 2,//升星
    HERO = 3,//英雄
    GEM = 4,//宝石
    HERORUNE = 5,//符文
    SKILL = 6,//技能
    ARTIFACE = 7,//神器
    MILITARY = 8,//军团
    Arena = 9,//竞技场
    GUILD = 10,//公会副本
    WORLDBOSS = 11,//世界boss
    LIMITWORLDBOSS = 12,//限时boss
}
