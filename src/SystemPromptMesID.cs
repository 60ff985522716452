/// <summary>
/// 系统提示消息的编号（消息表 ErrorCodeConfig 的行）
/// </summary>
public static class SystemPromptMesID
{
    /// <summary>
    /// 购买数量已达上限
    /// </summary>
    public const int BuyMaxNum = 166;
}
