/// <summary>
/// 公会系统请求的action号
/// </summary>
public enum GuildAction
{
    /// <summary>
    /// Values are sent as action numbers and must match the server. Renumbering them breaks the
    /// requests.
    /// </summary>
    GUILDLIST = 20049,//请求公会列表
    PUBLICINFO = 20050,//请求自己公会的公共信息
    MEMBER = 20051,//请求成员列表
    NEWMEMBER = 20052,//请求申请入会列表
    CHECKDETAILS = 20053,//查看公会详情(公会ID)
    CREATEGUILD = 20054,//创建公会(名字)
    SEARCHGUILD = 20055,//搜索公会(名字)
    REVISENOTICE = 20056,//修改公告
    RECRUIT = 20057,//招募
    REPLY = 20058,//审批入会申请(玩家ID,同意1/拒绝0)
    POSITIONCHANGE = 20059,//职位变更(玩家ID,职位)
    OUTGUILD = 20060,//退出/踢出公会
    RequireJoinGuilde = 20061,//申请加入公会(名字)
    ACTION_REQ_GGB_INFO = 10070,//魂器boss争夺信息
    ACTION_REQ_GGB_MY_TEAM = 10072,//我的队伍
    ACTION_REQ_GGB_INSPIRE = 10074,//鼓舞
    CTION_REQ_GGB_BATTLE_LOG = 10077,//战斗记录
}
