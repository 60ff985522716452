/// <summary>
/// 商城类型,值即商城(商店)ID。商城主界面的页签i对应MallType(i+1)
/// </summary>
public enum MallType
{
    /// <summary>
    /// Values start at 1, so tab 0 is HERO and tab 7 is JACKPOT.
    /// </summary>
    HERO = 1,//英雄商城
    FACADE = 2,//外观商城
    GENERALCARGO = 3,//杂货商城
    FRIENDSHIP = 4,//友情商城
    DUNGEONMALL = 5,//副本商店
    HEROMALL = 6,//英雄商店
    HORNORMALL = 7,//荣誉商店
    JACKPOT = 8,//奖池商店
}
