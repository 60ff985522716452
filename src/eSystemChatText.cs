/// <summary>
/// Row ids of the text-replace table (ConfigMng.GetTextReplaceConfigRef).
/// </summary>
public static class eSystemChatText
{
    /// <summary>
    /// 商城下架时间（#0#-#3#）
    /// </summary>
    public const int CommonMallStoreTime = 8;
}
