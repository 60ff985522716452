using System.Runtime.CompilerServices;
public enum TaskType
{
    UnKnow = 0,//未知任务
    Main = 1,//主线任务
    Branch = 2,//支线任务
    PostReward = 3,//帖子悬赏任务
    CampReward = 4,//阵营任务 
    KillMonster = 5,//讨伐任务
    Dart = 6,//镖车任务
    /// <summary>
    /// 7 is skipped here.
    /// </summary>
    RunCircle = 8,//跑环任务
    GuildeDaily = 9,//公会日常
    CountryDailyProtect = 10, //国家镖车任务
    CountryDaily = 11,//国家日常
    Daily = 12, // 日常
    Offer = 13, //悬赏任务
    Guild = 14, //公会任务
    Grow = 15, //成长任务
    /// <summary>
    /// 9999 sits far outside the 0 to 15 range of the other types.
    /// </summary>
    PostWeekTask = 9999,//帖子悬赏任务(周6.00-周日24.00)
}
