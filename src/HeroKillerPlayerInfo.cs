/// <summary>
/// 英雄猎杀的佣兵
/// </summary>
public class HeroKillerPlayerInfo
{
    /// <summary>
    /// Live is the only state, and new instances start in it.
    /// </summary>
    public enum PlayerState
    {
        Live,
    }

    public string headIcon = string.Empty;
    public int lv;
    public PlayerState playerState = PlayerState.Live;
}
