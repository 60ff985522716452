/// <summary>
/// 附近队伍中的一名成员
/// </summary>
public class SingleMember
{
    public ulong serverInstanceID;
    /// <summary>
    /// Starts as an empty string rather than null until assigned.
    /// </summary>
    public string Name = string.Empty;
    public int Level;
}
