/// <summary>
/// 好友窗口当前的关系页签
/// </summary>
public enum MyRelationType
{
    FRIEND = 1,//好友
    BLACKLIST = 2,//黑名单
}
