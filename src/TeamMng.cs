/*
 * Mirrors the current team from two server messages. The member list message replaces the whole
 * roster. The leave message removes one member, or empties the roster when the main player is the
 * one leaving. Membership is read from the roster's size, and onTeammateUpdateEvent fires after
 * every message of the right type.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 队伍管理：保存当前队伍成员，队伍变化时通知界面
/// </summary>
public class TeamMng
{
    /// <summary>
    /// 当前队伍成员（含自己），键为成员id
    /// </summary>
    protected Dictionary<ulong, team_member_list> teammateDic = new Dictionary<ulong, team_member_list>();

    /// <summary>
    /// 队伍成员变化事件
    /// </summary>
    public Action onTeammateUpdateEvent;

    /// <summary>
    /// 是否在队伍中
    /// </summary>
    public bool isInTeam
    {
        // Any entry counts, including the player's own, so only an empty roster means no team.
        get { return teammateDic.Count > 0; }
    }

    public static TeamMng CreateNew()
    {
        if (GameCenter.teamMng == null)
        {
            TeamMng teamMng = new TeamMng();
            teamMng.Init();
            return teamMng;
        }
        GameCenter.teamMng.UnRegist();
        GameCenter.teamMng.Init();
        return GameCenter.teamMng;
    }

    protected void Init()
    {
        MsgHander.Regist(0xD023, S2C_TeamMemberChg);
        MsgHander.Regist(0xD029, S2C_TeamMemberLeave);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD023, S2C_TeamMemberChg);
        MsgHander.UnRegist(0xD029, S2C_TeamMemberLeave);
        teammateDic.Clear();
    }

    #region S2C
    /// <summary>
    /// 队伍状态：整队成员列表，空列表表示已无队伍
    /// </summary>
    protected void S2C_TeamMemberChg(Pt _pt)
    {
        pt_team_member_chg_d023 pt = _pt as pt_team_member_chg_d023;
        if (pt == null) return;
        // Replaced, not merged: members absent from this message are dropped, and a repeated uid
        // keeps its last entry.
        teammateDic.Clear();
        for (int i = 0; i < pt.team_member_list.Count; i++)
        {
            teammateDic[pt.team_member_list[i].uid] = pt.team_member_list[i];
        }
        if (onTeammateUpdateEvent != null)
            onTeammateUpdateEvent();
    }

    /// <summary>
    /// 成员离队；自己离队时整个队伍清空
    /// </summary>
    protected void S2C_TeamMemberLeave(Pt _pt)
    {
        pt_team_member_leave_d029 pt = _pt as pt_team_member_leave_d029;
        if (pt == null) return;
        // The player's server instance ID is compared with the leaving uid; a match means this
        // client left, so all teammates go at once.
        if (pt.leave_uid == (ulong)GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID)
            teammateDic.Clear();
        else
            teammateDic.Remove(pt.leave_uid);
        if (onTeammateUpdateEvent != null)
            onTeammateUpdateEvent();
    }
    #endregion
}
