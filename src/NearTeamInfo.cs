using System.Collections.Generic;

/// <summary>
/// 快速组队列表中的一支附近队伍
/// </summary>
public class NearTeamInfo
{
    /// <summary>
    /// 队长（成员中 serverInstanceID 与它相同的一位）
    /// </summary>
    public ulong leaderID;
    public List<SingleMember> memberList = new List<SingleMember>();
    public int maxPlayer;
    /// <summary>
    /// 队伍阵营（2与3两个阵营显示不同颜色）
    /// </summary>
    public int teamCamp;
    /// <summary>
    /// 队伍战斗力
    /// </summary>
    public int fight;
}
