/// <summary>
/// The modules of the open-server carnival: the sort of its replies and the number sent with
/// actions 61 (claim) and 63 (ask data).
/// </summary>
public enum OpenServiceType
{
    Warfare = 1,    //战阵
    Level = 2,      //等级
    Hero = 3,       //武将
    Gs = 4,         //战力
}
