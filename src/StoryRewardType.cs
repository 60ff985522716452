/// <summary>
/// 功能奖励的种类（functionTrailerReward 配置的 sort），也是 storyRewardMng.functionDic 的键
/// </summary>
public static class StoryRewardType
{
    public const int item = 1;
}
