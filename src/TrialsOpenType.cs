/// <summary>
/// Holds two trials action codes, 8010 and 8011, and three open types numbered 1 to 3.
/// </summary>
public enum TrialsActionType
{
    AskForTrialsFreeNum = 8010,//查询塔的免费次数及价格
    AskForIntoTrials = 8011,//询问是否进入塔(当免费次数没用完时发起)
}

public enum TrialsOpenType//类型
{
    Exp = 1,
	Gold = 2,
	Grass = 3,
}
