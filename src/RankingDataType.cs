/// <summary>
/// 排行榜数据类型。数值即排行榜表头配置(RankElementRef)的ID,也是请求排行榜时发给服务端的类型
/// </summary>
public enum RankingDataType
{
    /// <summary>
    /// The value is sent unchanged in rank requests and is also the rankDic key, so renumbering
    /// breaks both.
    /// </summary>
    WorldFight = 1,//世界战力
    Warrior = 2,//剑士战力
    Knight = 3,//骑士战力
    Mage = 4,//法师战力
    EntourageFight = 5,//英雄战力
    Arena = 6,//竞技场
    Box = 7,//宝箱
    Dungon = 8,//副本
    KillBoss = 9,//击杀boss
    KillLittleBoss = 10,//击杀小boss
    DungeonBossWave = 11,//副本boss波数
    AllDungeonDamage = 12,//副本总伤害
    Hero = 13,//英雄
    HERORUNE = 14,//英雄符文
    GUILDFIGHT = 15,//公会战
    Lev = 16,//等级
    Achievement = 17,//成就
    CampFightTwo = 18,//阵营排位赛
    CampFightThree = 19,//阵营战功
    MilitaryHonorTwo = 20,//军功
    MilitaryHonorThree = 21,//军功
    LIMITBOSS = 22,//限时boss
}
