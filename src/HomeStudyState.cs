/// <summary>
/// A home building's state (NewHomePlayInfo.HomeState, the server's status): 0 idle, 1 upgrading;
/// the council hall also has 2 meeting, 3 meeting reward ready, 4 cooldown.
/// </summary>
public static class HomeStudyState
{
    public const int OK = 0;
    /// <summary>
    /// 空闲，可开启会议
    /// </summary>
    public const int Ok_BuildNoWork = 0;
    public const int UpLeving = 1;
    public const int MeetIng = 2;
    public const int MeetOk = 3;
}
