/// <summary>
/// 好友系统请求的action号(pt_action_d002 / pt_action_int_d003)
/// </summary>
public enum MyFriendActionType
{
    /// <summary>
    /// These are server action codes. The add, blacklist and coin requests in NewMyFriendMng use
    /// literal numbers instead.
    /// </summary>
    AskFriendsScene = 20030,//请求好友列表
    RequsetAddFriend = 20031,//请求好友申请列表
    AskForBalckListData = 20032,//请求黑名单
    AskForRecommend = 20033,//请求推荐好友
    AskForDelFriend = 20034,//删除好友
    DelBlackListForId = 20035,//移出黑名单
}
