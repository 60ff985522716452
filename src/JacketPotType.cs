/// <summary>
/// 奖池（抽奖）界面的页签，决定 RandomChestMainWnd 打开哪个子界面
/// </summary>
public enum JacketPotType
{
    RANDCHEST,
    TINYSTORE,
    PLAYERCIRCLE,
    LUCKYCIRCLE,
    GOLDBOX,
}
