/// <summary>
/// Kinds of paid operation (EquipmentMakePrice.playType, passed to ConfigMng.GetEquipmentMakePrice);
/// the others are written as numbers: 0 equipment training, 1 quick fight, 5 boss buy, 7 arena buy.
/// </summary>
public static class EquipmentOperateType
{
    /// <summary>
    /// 家园农田加速
    /// </summary>
    public const int WOOD_SPEED_UP = 2;
}
