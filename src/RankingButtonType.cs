/// <summary>
/// 排行榜窗口的页签
/// </summary>
public enum RankingButtonType
{
    /// <summary>
    /// Values start at 1, so a zero-initialised field matches no tab.
    /// </summary>
    Fight = 1,//战力
    Arena = 2,//竞技
    GuildTeam = 3,//公会
    Dungon = 4,//副本
    UnderDungeon = 5,//地下城
}
