/// <summary>
/// Action numbers of the mall requests (MallMng.C2S_AskRefresh).
/// </summary>
public static class eMallProtocol
{
    public const int protocol_message_C2S_AskRefresh = 2007;    //请求商城数据
    public const int protocol_message_C2S_FreshMall = 2008;     //刷新商城
}
