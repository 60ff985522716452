/// <summary>
/// 公会职位,值即服务端的职位号(职位变更请求也用这些值)
/// </summary>
public enum GuildMemPosition
{
    CHAIRMAN = 1,//会长
    VICECHAIRMAN = 2,//副会长
    MEMBER = 4,//普通成员
}
