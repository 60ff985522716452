/// <summary>
/// Ids of paraConfig rows read through ConfigMng.GetParaRef (the companion heroes' star costs and
/// level needs); the rows beside them are 823-828, the star icons.
/// </summary>
public enum ParaConfigEnum
{
    Enum_OneStar = 803,         //1星升星所需灵魂数
    Enum_TwoStar = 804,
    Enum_ThreeStar = 805,
    Enum_FourStar = 806,
    Enum_FiveStar = 807,
    Enum_SixStar = 808,
    Enum_SeventhStar = 809,
    Enum_EightStar = 810,
    Enum_OneStar_Level = 811,   //1星升星所需等级
    Enum_TwoStar_Level = 812,
    Enum_ThreeStar_Level = 813,
    Enum_FourStar_Level = 814,
    Enum_FiveStar_Level = 815,
    Awaken_One_Level = 816,     //觉醒到1阶所需等级
    Awaken_Two_Level = 817,
    Awaken_Three_Level = 818,
    Awaken_Four_Level = 819,
    Awaken_Five_Level = 820,
    Awaken_Six_Level = 821,
    Enum_titlesupply = 822,     //佣兵进阶提示（des）
}
