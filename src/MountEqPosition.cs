/// <summary>
/// 坐骑装备部位,顺序即服务端eq1~eq6的顺序
/// </summary>
public enum MountEqPosition
{
    /// <summary>
    /// The value is the slot index in the server's eq1~eq6 order, so reordering mismatches the
    /// slots.
    /// </summary>
    SADDLE = 0,//马鞍
    HORSESHOE = 1,//马蹄铁
    HEAD = 2,//头饰
    ARMOR = 3,//铠甲
    REINS = 4,//缰绳
    FOOT = 5,//脚饰
}
