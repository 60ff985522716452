/// <summary>
/// 商城提示消息的编号（消息表 ErrorCodeConfig 的行）
/// </summary>
public static class MessageSystemText
{
    /// <summary>
    /// 商城购买确认（参数：总价、货币名）
    /// </summary>
    public const int MallSureBuy = 469;
    /// <summary>
    /// 商城刷新确认（参数：刷新花费）
    /// </summary>
    public const int MallRefresh = 136;
}
