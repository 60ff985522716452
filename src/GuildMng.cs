/*
 * Keeps the client-side state of the player's guild and of the cross-server guild knockout contest
 * in step with the server. Init registers one handler per incoming message id with MsgHander, and
 * UnRegist removes the same set and resets part of the cached state. Incoming handlers cast the
 * packet to its concrete type, cache the data or fold it into myGuildInfo, update red points
 * through GameCenter.mainPlayerMng, and then raise a System.Action so open UI can redraw. Outgoing
 * requests wrap an action code and zero, one, two, three or a string of values in a pt_action
 * packet and send it through NetMsgMng.SendMsg. Knockout data from the info packet is held as the
 * last server snapshot, and a 16-slot client table derived from it records whether each
 * first-round team is still in.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// One instance lives on MainPlayerMng.guildMng and is obtained through CreateNew, which is also
/// the only path shown that calls Init.
/// </summary>
public class GuildMng
{
    /// <summary>
    /// Replaced in full by each guild-list packet, so it holds only the latest list the server
    /// sent; UnRegist empties it.
    /// </summary>
    public List<guild_info_list> guildList = new List<guild_info_list>();
    //存储服务器发过来的所有工会的信息，此工会包括玩家自己的
    private FDictionary guildMemberDic = new FDictionary();
    //自己工会的所有成员
    protected List<GuildMemberData> newMemberList = new List<GuildMemberData>();
    //自己工会的新申请加入的成员
    protected FDictionary guildDungeonDic = new FDictionary();
    //自己工会可以挑战的副本
    protected FDictionary guildSpoilsDic = new FDictionary();
    //自己工会开启的副本的战利品
    protected List<GuildDungeonData> dungeonStateList = new List<GuildDungeonData>();
    //工会副本倒计时状态（只读，值由服务器自动计算）
    public List<GuildeInvitedData> guildeInvitedDataList = new List<GuildeInvitedData>();
    //被邀请的玩家的信息
    protected string notice = string.Empty;
    //自己工会的公告
    protected GuildInfo myGuildInfo;
    //自己的工会数据
    protected MainPlayerInfo mainPlayerInfo;
    //自己的玩家数据
    protected bool newMemberTip;
    //工会红点信息
    protected int restChellengeNum;
    //今天剩余挑战次数
    public int buyTimes;
    //购买次数，用来判断开始挑战时消耗钻石的数量
    public System.Action OnGetGuildListEvent;
    /// <summary>
    /// Raised after a member packet has been merged, and again by MemberUpdate after a named member
    /// has been removed from the cache.
    /// </summary>
    public System.Action OnUpdateMemberEvent;
    public System.Action OnUpdateNoticeEvent;
    public System.Action OnGetNewMemberEvent;
    public System.Action OnGetBuildingEvent;
    public System.Action OnGetDonateRecordEvent;
    public System.Action OnGetSpoilsEvent;
    public System.Action OnGetDungeonEvent;
    public System.Action OnGetDamageEvent;
    public System.Action OnGetStateEvent;
    public System.Action OnGetPublicEvent;
    public System.Action OnGetGuildInspireEvent;
    public System.Action OnRenameUpdate;
    public System.Action OnTipChangeEvent;
    /// <summary>
    /// Raised after every records packet, whether it carried the full list or a single new entry.
    /// </summary>
    public System.Action OnGuildOperationInfoUpdate;
    //工会记录
    protected List<guild_operation_list> recordsList = new List<guild_operation_list>();
    /// <summary>
    /// C2S_Rename sends this as data1, so the caller must set it to the rename item's id before
    /// requesting a new name.
    /// </summary>
    protected int changeGuildNameCardId;
    //当前修改公会名字所用的使用的物品ID

    #region 宣告游戏币引导
    protected bool hasSendWages;
    //0表示红包和工资可以领取 1 表示已经领取
    protected int redBoxTimes;
    //剩余派发的红包数量
    protected bool hasRedBox = true;
    //是否可以领取宣告币红包
    protected int redBoxResult;
    //领取红包获得的宣告币数量
    protected int blessingstep;
    //祝福阶段
    public System.Action OnGuildRedBoxTimerUpdate;
    /// <summary>
    /// Raised once S2C_GotRedBoxInfo has copied the sender's id, name, profession, remaining count
    /// and diamond size into the fields above.
    /// </summary>
    public System.Action OnGuildRedBoxInfoUpdate;
    public System.Action OnGuildRedBoxResultUpdate;
    /// <summary>
    /// Written by S2C_GotRedBoxInfo from the packet's uid and read back through HasUID.
    /// </summary>
    protected ulong hasUID;
    //发红包的玩家ID
    protected string name = string.Empty;
    //玩家名字
    protected int prof;
    //玩家职业
    protected int hasRestRedCount;
    //剩余可以领取的红包数量
    protected int sendDiamond;
    //发送的一钻石或者十钻石红包

    public bool HasSendWages { set { hasSendWages = value; } get { return hasSendWages; } }
    /// <summary>
    /// These properties pass straight through to their fields; the red-packet handlers write them
    /// through the setters, and UnRegist resets RedBoxTimes to 0 and HasRedBox to true.
    /// </summary>
    public int RedBoxTimes { set { redBoxTimes = value; } get { return redBoxTimes; } }
    public bool HasRedBox { set { hasRedBox = value; } get { return hasRedBox; } }
    public int RedBoxResult { set { redBoxResult = value; } get { return redBoxResult; } }
    public int BlessingStep { set { blessingstep = value; } get { return blessingstep; } }
    public ulong HasUID { set { hasUID = value; } get { return hasUID; } }
    public string Name { set { name = value; } get { return name; } }
    public int Prof { set { prof = value; } get { return prof; } }
    public int HasRestRedCount { set { hasRestRedCount = value; } get { return hasRestRedCount; } }
    public int SendDiamond { set { sendDiamond = value; } get { return sendDiamond; } }
    #endregion

    #region 魂石捐赠
    /// <summary>
    /// Built up over one or more donation packets: a packet with type 0 starts the list afresh, any
    /// other type appends to it.
    /// </summary>
    protected List<guild_stone_list> ListCollection = new List<guild_stone_list>();
    protected int isRequest;
    /// <summary>
    /// Holds the last can_get value from a donation packet, cast to int, and is reset to 0 by
    /// UnRegist.
    /// </summary>
    public int GetIsRequest { set { isRequest = value; } get { return isRequest; } }
    /// <summary>
    /// Hands out the live list rather than a copy, so anything a caller changes shows up here as
    /// well.
    /// </summary>
    public List<guild_stone_list> GetLisatCollection { get { return ListCollection; } }
    public System.Action OnGuildDonationInfoUpdate;
    #endregion

    #region 工会祝福
    public System.Action OnGuildBlessingInfoUpdate;
    #endregion

    #region 烽火边境
    protected int guildRanking;
    protected bool hasGuildRankReward;
    /// <summary>
    /// Set from guild_rank by S2C_GotRedBoxTimes in the same packet that carries the red-packet and
    /// wage flags.
    /// </summary>
    public int GuildRanking { set { guildRanking = value; } get { return guildRanking; } }
    public bool HasGuildRankReward { set { hasGuildRankReward = value; } get { return hasGuildRankReward; } }
    #endregion

    #region 遗迹探险
    /// <summary>
    /// Starts at 1 and is sent as call_upon_id by C2S_RequestGuildDungeonCall, so the UI must set
    /// it before asking for a dungeon call.
    /// </summary>
    protected int selectDungeonIndexID = 1;
    public int SelectDungeonIndexID { set { selectDungeonIndexID = value; } get { return selectDungeonIndexID; } }
    public System.Action UpdateInvitedDataEvent;//邀请信息更新
    #endregion

    #region 工会基础
    /// <summary>
    /// Copied from the notice packet. UnRegist does not clear it, so it can still hold the text of
    /// a guild that has been left.
    /// </summary>
    public string Notice { get { return notice; } }

    public GuildInfo MyGuildInfo { get { return myGuildInfo; } }

    /// <summary>
    /// Setting this always refreshes the guild-info red point through GuildTip and then raises
    /// OnTipChangeEvent, even when the value does not change.
    /// </summary>
    public bool NewMemberTip
    {
        get { return newMemberTip; }
        set
        {
            newMemberTip = value;
            GuildTip();
            if (OnTipChangeEvent != null)
            {
                OnTipChangeEvent();
            }
        }
    }

    /// <summary>
    /// Taken from challenge_times in the dungeon-list packet and reset to 0 by UnRegist.
    /// </summary>
    public int RestChellengeNum { get { return restChellengeNum; } }

    /// <summary>
    /// Records are kept newest first: a full list is sorted with RecordsCompare.Instance, and each
    /// single update is inserted at index 0.
    /// </summary>
    public List<guild_operation_list> GetList { get { return recordsList; } }

    public int ChangeGuildNameCardId { set { changeGuildNameCardId = value; } get { return changeGuildNameCardId; } }

    /// <summary>
    /// When the player manager has no guild manager yet, a new one is built and initialised.
    /// Otherwise the existing instance is unregistered and reinitialised, so the same object and
    /// its event subscribers are kept.
    /// </summary>
    public static GuildMng CreateNew(MainPlayerMng _main)
    {
        if (_main.guildMng == null)
        {
            GuildMng guildMng = new GuildMng();
            guildMng.Init(_main);
            return guildMng;
        }
        // Unregistering first stops every message id from ending up with two copies of the same
        // handler when Init registers them again.
        _main.guildMng.UnRegist();
        _main.guildMng.Init(_main);
        return _main.guildMng;
    }

    /// <summary>
    /// Must run before any guild packet arrives, since the handlers and the mainPlayerInfo used by
    /// S2C_GuildName are both set here.
    /// </summary>
    protected void Init(MainPlayerMng _main)
    {
        // Only S2C_GuildName reads this cached reference; UnRegist sets it to null until the next
        // Init.
        mainPlayerInfo = _main.MainPlayerInfo;
        MsgHander.Regist(53521, S2C_GetGuildList);
        MsgHander.Regist(53522, S2C_GetGuildMember);
        MsgHander.Regist(53524, S2C_GuildPublicInfo);
        MsgHander.Regist(53523, S2C_GetNewMemberList);
        MsgHander.Regist(53525, S2C_Succeed);
        MsgHander.Regist(53560, S2C_GuildNotice);
        MsgHander.Regist(53532, S2C_GetGuildDungeonList);
        MsgHander.Regist(53533, S2C_GetSpoilsList);
        MsgHander.Regist(53559, S2C_GuildName);
        MsgHander.Regist(53569, S2C_NewMemberTip);
        MsgHander.Regist(53617, S2C_GetPosition);
        MsgHander.Regist(53529, S2C_GetInvitedData);
        MsgHander.Regist(53641, S2C_GotRedBoxTimes);
        MsgHander.Regist(53654, S2C_GotRedBoxInfo);
        MsgHander.Regist(53648, S2C_GotRedBoxResult);
        MsgHander.Regist(61446, S2C_GotSoulStoneDonationInfo);
        MsgHander.Regist(61501, S2C_GotGuildBlessingInfo);
        MsgHander.Regist(61502, S2C_OperaUISucceed);
        MsgHander.Regist(61538, S2C_GuildImpeachInfo);
        MsgHander.Regist(57856, S2C_GetGGBInfo);
        MsgHander.Regist(57857, S2C_GetGGBMyTeamInfo);
        MsgHander.Regist(57858, S2C_GetGGBGroupInfo);
        MsgHander.Regist(57859, S2C_GGBSceneBriefInfo_SvrPush);
        MsgHander.Regist(57860, S2C_GGB_SceneReport_SvrPush);
        MsgHander.Regist(57861, S2C_GGB_BattleLog);
        MsgHander.Regist(57862, S2C_GGB_Notify_SvrPush);
        MsgHander.Regist(57863, S2C_GGB_BattleResult);
        MsgHander.Regist(57864, S2C_GGB_BattleWaiting);
    }

    /// <summary>
    /// Undoes Init handler by handler, using the same id and method pairs, then resets the guild
    /// list, invitations, donation, red-packet, ranking and challenge state.
    /// </summary>
    protected void UnRegist()
    {
        MsgHander.UnRegist(53521, S2C_GetGuildList);
        MsgHander.UnRegist(53522, S2C_GetGuildMember);
        MsgHander.UnRegist(53524, S2C_GuildPublicInfo);
        MsgHander.UnRegist(53523, S2C_GetNewMemberList);
        MsgHander.UnRegist(53525, S2C_Succeed);
        MsgHander.UnRegist(53560, S2C_GuildNotice);
        MsgHander.UnRegist(53532, S2C_GetGuildDungeonList);
        MsgHander.UnRegist(53533, S2C_GetSpoilsList);
        MsgHander.UnRegist(53559, S2C_GuildName);
        MsgHander.UnRegist(53569, S2C_NewMemberTip);
        MsgHander.UnRegist(53617, S2C_GetPosition);
        MsgHander.UnRegist(53529, S2C_GetInvitedData);
        MsgHander.UnRegist(53641, S2C_GotRedBoxTimes);
        MsgHander.UnRegist(53654, S2C_GotRedBoxInfo);
        MsgHander.UnRegist(53648, S2C_GotRedBoxResult);
        MsgHander.UnRegist(61446, S2C_GotSoulStoneDonationInfo);
        MsgHander.UnRegist(61501, S2C_GotGuildBlessingInfo);
        MsgHander.UnRegist(61502, S2C_OperaUISucceed);
        MsgHander.UnRegist(61538, S2C_GuildImpeachInfo);
        MsgHander.UnRegist(57856, S2C_GetGGBInfo);
        MsgHander.UnRegist(57857, S2C_GetGGBMyTeamInfo);
        MsgHander.UnRegist(57858, S2C_GetGGBGroupInfo);
        MsgHander.UnRegist(57859, S2C_GGBSceneBriefInfo_SvrPush);
        MsgHander.UnRegist(57860, S2C_GGB_SceneReport_SvrPush);
        MsgHander.UnRegist(57861, S2C_GGB_BattleLog);
        MsgHander.UnRegist(57862, S2C_GGB_Notify_SvrPush);
        MsgHander.UnRegist(57863, S2C_GGB_BattleResult);
        MsgHander.UnRegist(57864, S2C_GGB_BattleWaiting);
        // notice, recordsList, newMemberList and buyTimes are not reset here and keep their values
        // across a re-Init.
        guildList.Clear();
        guildeInvitedDataList.Clear();
        ListCollection.Clear();
        isRequest = 0;
        mainPlayerInfo = null;
        HasSendWages = false;
        GuildRanking = 0;
        HasGuildRankReward = false;
        RedBoxTimes = 0;
        HasRedBox = true;
        restChellengeNum = 0;
        // Also drops myGuildInfo, the member, spoils and dungeon caches and the new-member tip,
        // and hides the guild windows.
        SetGuildInfo();
        // Marks all 16 knockout slots as out with no team until the next knockout info packet
        // rebuilds them.
        ClearClientTeamInfo();
    }

    /// <summary>
    /// Each packet replaces the cached list: it is cleared and refilled in server order before the
    /// event is raised.
    /// </summary>
    protected void S2C_GetGuildList(Pt _pt)
    {
        pt_all_guild_list_info_d111 pt = _pt as pt_all_guild_list_info_d111;
        if (pt != null)
        {
            guildList.Clear();
            for (int i = 0, count = pt.guild_info_list.Count; i < count; i++)
            {
                guildList.Add(pt.guild_info_list[i]);
            }
            if (OnGetGuildListEvent != null)
            {
                OnGetGuildListEvent();
            }
        }
    }

    /// <summary>
    /// Merges members into guildMemberDic keyed by memberID. Members missing from a packet are not
    /// removed here; removal happens only through MemberUpdate or SetGuildInfo.
    /// </summary>
    protected void S2C_GetGuildMember(Pt _pt)
    {
        pt_guild_member_info_d112 pt = _pt as pt_guild_member_info_d112;
        if (pt != null)
        {
            for (int i = 0, count = pt.guild_member_list.Count; i < count; i++)
            {
                GuildMemberData data = new GuildMemberData(pt.guild_member_list[i]);
                // Upsert: a memberID seen for the first time is added, and an existing one is
                // overwritten with the newer data.
                if (!guildMemberDic.ContainsKey(data.memberID))
                {
                    guildMemberDic.Add(data.memberID, data);
                }
                else
                {
                    guildMemberDic[data.memberID] = data;
                }
            }
            // A member packet that arrives before the public-info packet still creates
            // myGuildInfo, built from the member cache alone.
            if (myGuildInfo != null)
            {
                myGuildInfo.UpdateGuildMember(guildMemberDic);
            }
            else
            {
                myGuildInfo = new GuildInfo(guildMemberDic);
            }
            if (OnUpdateMemberEvent != null)
            {
                OnUpdateMemberEvent();
            }
        }
    }

    protected void S2C_GuildPublicInfo(Pt _pt)
    {
        pt_guild_commonality_d114 pt = _pt as pt_guild_commonality_d114;
        // A guild_id of 0 means the player has no guild. myGuildInfo is dropped and the method
        // returns without raising OnGetPublicEvent.
        if (pt.guild_id == 0)
        {
            myGuildInfo = null;
            return;
        }
        if (pt != null)
        {
            // The first public-info packet builds myGuildInfo. Later ones update it in place, so
            // member, notice and dungeon data already merged into it are kept.
            if (myGuildInfo == null)
            {
                GuildInfo info = new GuildInfo(pt);
                myGuildInfo = info;
            }
            else
            {
                myGuildInfo.Update(pt);
            }
            if (OnGetPublicEvent != null)
            {
                OnGetPublicEvent();
            }
        }
    }

    protected void S2C_GetNewMemberList(Pt _pt)
    {
        // The applicant list is emptied before the type check, so even a packet that fails the
        // cast leaves it empty.
        newMemberList.Clear();
        pt_members_entry_d113 pt = _pt as pt_members_entry_d113;
        if (pt != null)
        {
            for (int i = 0; i < pt.guild_members_entry_list.Count; i++)
            {
                GuildMemberData data = new GuildMemberData(pt.guild_members_entry_list[i]);
                newMemberList.Add(data);
            }
            if (myGuildInfo != null)
            {
                // Applicants are pushed into myGuildInfo only if it already exists; otherwise they
                // wait in newMemberList for a later caller.
                myGuildInfo.UpdateNewMember(newMemberList);
            }
            if (OnGetNewMemberEvent != null)
            {
                OnGetNewMemberEvent();
            }
        }
    }

    protected void S2C_GuildNotice(Pt _pt)
    {
        pt_guild_notice_d138 pt = _pt as pt_guild_notice_d138;
        if (pt != null)
        {
            // The notice is kept here as well as in myGuildInfo, so it can still be read while the
            // player has no guild object.
            notice = pt.data;
            if (myGuildInfo != null)
            {
                myGuildInfo.UpdateNotice(pt.data);
            }
            if (OnUpdateNoticeEvent != null)
            {
                OnUpdateNoticeEvent();
            }
        }
    }

    /// <summary>
    /// Caches dungeons by dungeonId with the same upsert rule as members, stores the remaining
    /// challenges and buy count, and sets the guild-dungeon red point.
    /// </summary>
    public void S2C_GetGuildDungeonList(Pt _pt)
    {
        pt_guild_copy_list_d11c pt = _pt as pt_guild_copy_list_d11c;
        if (pt != null)
        {
            restChellengeNum = pt.challenge_times;
            buyTimes = pt.buy_times;
            bool hasOpenDungeon = false;
            for (int i = 0; i < pt.guild_copy_list.Count; i++)
            {
                GuildDungeonData data = new GuildDungeonData(pt.guild_copy_list[i]);
                // A dungeon counts as open when its overTime is positive; one such dungeon is
                // enough to set the flag.
                if (!hasOpenDungeon && data.overTime > 0)
                {
                    hasOpenDungeon = true;
                }
                if (!guildDungeonDic.ContainsKey(data.dungeonId))
                {
                    guildDungeonDic.Add(data.dungeonId, data);
                }
                else
                {
                    guildDungeonDic[data.dungeonId] = data;
                }
            }
            // Example: challenge_times 2 with one dungeon at overTime 300 adds the red point.
            // challenge_times 0, or no dungeon with a positive overTime, removes it.
            if (restChellengeNum > 0 && hasOpenDungeon)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.GuildDungeon);
            }
            else
            {
                GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.GuildDungeon);
            }
            if (myGuildInfo != null)
            {
                myGuildInfo.UpdataDungeonList(guildDungeonDic);
            }
            if (OnGetDungeonEvent != null)
            {
                OnGetDungeonEvent();
            }
        }
    }

    public void S2C_GetSpoilsList(Pt _pt)
    {
        pt_guild_copy_trophy_d11d pt = _pt as pt_guild_copy_trophy_d11d;
        if (pt != null)
        {
        }
    }

    protected void S2C_GuildName(Pt _pt)
    {
        pt_guild_name_d137 pt = _pt as pt_guild_name_d137;
        if (pt != null)
        {
            // Uses the mainPlayerInfo cached in Init, so this handler depends on Init having run.
            mainPlayerInfo.UpdateGuildName(pt.guild_name);
        }
    }

    /// <summary>
    /// Operation records arrive either as a full list or as single new entries, and some entry
    /// types also change the member cache or the player's own guild state.
    /// </summary>
    protected void S2C_Succeed(Pt _pt)
    {
        pt_guild_succeed_d115 pt = _pt as pt_guild_succeed_d115;
        if (pt != null)
        {
            // Type 0 is a full snapshot: the list is rebuilt from scratch and sorted with
            // RecordsCompare.Instance.
            if (pt.type == 0)
            {
                recordsList.Clear();
                for (int i = 0; i < pt.guild_operation_list.Count; i++)
                {
                    recordsList.Add(pt.guild_operation_list[i]);
                }
                recordsList.Sort(RecordsCompare.Instance);
            }
            else
            {
                // Any other type is an incremental push that should carry exactly one record,
                // which is put at the front to keep the newest-first order.
                if (pt.guild_operation_list.Count == 1)
                {
                    recordsList.Insert(0, pt.guild_operation_list[0]);
                }
                else
                {
                    // An unexpected count is only logged; nothing is inserted, but the loop below
                    // still applies the side effects of every entry.
                    Debug.LogError("单个更新数据长度异常！！！");
                }
                for (int i = 0; i < pt.guild_operation_list.Count; i++)
                {
                    // Operation types 1 and 5 (put out) name the affected member in be_name, type 2
                    // in name. Type 4 wipes the own guild data.
                    if (pt.guild_operation_list[i].type == 1 || pt.guild_operation_list[i].type == 5)
                    {
                        MemberUpdate(pt.guild_operation_list[i].be_name);
                    }
                    if (pt.guild_operation_list[i].type == 2)
                    {
                        MemberUpdate(pt.guild_operation_list[i].name);
                    }
                    if (pt.guild_operation_list[i].type == 4)
                    {
                        SetGuildInfo();
                    }
                }
            }
            if (OnGuildOperationInfoUpdate != null)
            {
                OnGuildOperationInfoUpdate();
            }
        }
    }

    protected void S2C_OperaUISucceed(Pt _pt)
    {
        pt_guild_operation_f03e pt = _pt as pt_guild_operation_f03e;
        if (pt != null)
        {
            // Operation types 3 and 5 close the guild-creation window and switch to the main guild
            // window.
            if (pt.operation_type == 3 || pt.operation_type == 5)
            {
                GameCenter.uIMng.HideGUI(GUIType.GUILDCREATE);
                GameCenter.uIMng.SwitchToUI(GUIType.GUILDMAIN, GUIType.NONE);
            }
        }
    }

    protected void S2C_NewMemberTip(Pt _pt)
    {
        pt_guild_member_verify_d141 pt = _pt as pt_guild_member_verify_d141;
        if (pt != null)
        {
            NewMemberTip = true;
            GuildTip();
        }
    }

    protected void S2C_GetPosition(Pt _pt)
    {
        pt_guild_post_d171 pt = _pt as pt_guild_post_d171;
        if (pt != null && myGuildInfo != null)
        {
            // The packet's post_id is cast to int. Position updates that arrive while myGuildInfo
            // is null are dropped.
            myGuildInfo.UpdatePosition((int)pt.post_id);
        }
    }

    /// <summary>
    /// Adds an invitation unless one with the same UserName is already listed, then raises
    /// UpdateInvitedDataEvent in every case.
    /// </summary>
    protected void S2C_GetInvitedData(Pt _pt)
    {
        pt_invite_join_guild_d119 pt = _pt as pt_invite_join_guild_d119;
        GuildeInvitedData info = new GuildeInvitedData(pt);
        if (info != null)
        {
            // Duplicates are found by exact UserName match with string.Equals, so a second invite
            // from the same user does not add a new row.
            GuildeInvitedData oldData = guildeInvitedDataList.Find((GuildeInvitedData temp) =>
            {
                return string.Equals(info.UserName, temp.UserName);
            });
            if (oldData == null)
            {
                guildeInvitedDataList.Add(info);
            }
        }
        if (UpdateInvitedDataEvent != null)
        {
            UpdateInvitedDataEvent();
        }
    }

    protected void S2C_GuildImpeachInfo(Pt _pt)
    {
        pt_guild_impeach_f062 pt = _pt as pt_guild_impeach_f062;
        if (pt != null)
        {
            // Shows client message 811 naming the person who started the impeachment. The first
            // callback sends an impeach reply of 1 and the second sends 0.
            GameCenter.messageMng.AddClientMsg(811, new string[] { pt.impeach_person }, (object[] args) =>
            {
                C2S_RequireImpeach(1);
            }, (object[] args) =>
            {
                C2S_RequireImpeach(0);
            });
        }
    }

    /// <summary>
    /// The four generic builders differ only in payload: d002 carries only the action, d003 one
    /// ulong, d012 two ulongs, and d004 a string.
    /// </summary>
    public void C2S_NoDataAsk(GuildAction _action)
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = (int)_action;
        NetMsgMng.SendMsg(msg);
    }

    public void C2S_OneDataAsk(GuildAction _action, ulong _dataOne)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = (int)_action;
        msg.data = _dataOne;
        NetMsgMng.SendMsg(msg);
    }

    public void C2S_TwoDataAsk(GuildAction _action, ulong _dataOne, ulong _dataTwo)
    {
        pt_action_two_int_d012 msg = new pt_action_two_int_d012();
        msg.action = (int)_action;
        msg.data_One = _dataOne;
        msg.data_Two = _dataTwo;
        NetMsgMng.SendMsg(msg);
    }

    public void C2S_StringAsk(GuildAction _action, string _str)
    {
        pt_action_string_d004 msg = new pt_action_string_d004();
        msg.action = (int)_action;
        msg.data = _str;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 修改工会名字
    /// </summary>
    public void C2S_Rename(string _str)
    {
        // Action 11061 sends the item id from ChangeGuildNameCardId together with the new name.
        pt_action_string_and_data_f032 msg = new pt_action_string_and_data_f032();
        msg.action = 11061;
        msg.data1 = ChangeGuildNameCardId;
        msg.data2 = _str;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// Builds the same one-value packet as C2S_OneDataAsk, with the invited user's id as the value.
    /// </summary>
    public void C2S_JoinUs(GuildAction _action, ulong _invitedUserID)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = (int)_action;
        msg.data = _invitedUserID;
        NetMsgMng.SendMsg(msg);
    }

    public void C2S_RequireJoinUs(GuildAction _action, string _guildeName)
    {
        pt_action_string_d004 msg = new pt_action_string_d004();
        msg.action = (int)_action;
        msg.data = _guildeName;
        NetMsgMng.SendMsg(msg);
    }

    public void C2S_RequireBlessingInfo()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 11065;
        NetMsgMng.SendMsg(msg);
    }

    public void C2S_RequireBlessing()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 11066;
        NetMsgMng.SendMsg(msg);
    }

    public void C2S_RequireRecrods()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 11067;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// With no argument this sends action 11117. The overload below sends 11118 together with the 1
    /// or 0 chosen in the impeachment prompt.
    /// </summary>
    public void C2S_RequireImpeach()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 11117;
        NetMsgMng.SendMsg(msg);
    }

    public void C2S_RequireImpeach(ulong _type)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = 11118;
        msg.data = _type;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// Donation packets can arrive in parts: type 0 resets the list, and every packet appends its
    /// stone_list and overwrites isRequest with can_get.
    /// </summary>
    protected void S2C_GotSoulStoneDonationInfo(Pt _info)
    {
        pt_req_guild_stone_info_f006 pt = _info as pt_req_guild_stone_info_f006;
        if (pt != null)
        {
            if (pt.type == 0)
            {
                ListCollection.Clear();
            }
            for (int i = 0; i < pt.stone_list.Count; i++)
            {
                ListCollection.Add(pt.stone_list[i]);
            }
            isRequest = (int)pt.can_get;
            if (OnGuildDonationInfoUpdate != null)
            {
                OnGuildDonationInfoUpdate();
            }
        }
    }

    protected void S2C_GotGuildBlessingInfo(Pt _info)
    {
        pt_guild_blessing_info_f03d pt = _info as pt_guild_blessing_info_f03d;
        if (pt != null)
        {
            // Blessing step 1 turns the guild-blessing red point on; any other step turns it off.
            BlessingStep = (int)pt.blessing_step;
            if (BlessingStep == 1)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.GuildBless);
            }
            else
            {
                GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.GuildBless);
            }
            if (OnGuildBlessingInfoUpdate != null)
            {
                OnGuildBlessingInfoUpdate();
            }
        }
    }

    protected void S2C_GotRedBoxTimes(Pt _info)
    {
        pt_red_packet_surplus_time_d189 pt = _info as pt_red_packet_surplus_time_d189;
        if (pt != null)
        {
            // Every flag is set only when its state field is exactly 1. For example,
            // red_packet_state 0 makes HasRedBox false and guild_payoff_state 1 makes HasSendWages
            // true.
            RedBoxTimes = (int)pt.surplus_time;
            HasRedBox = pt.red_packet_state == 1;
            HasSendWages = pt.guild_payoff_state == 1;
            GuildRanking = (int)pt.guild_rank;
            HasGuildRankReward = pt.guild_ranklist_state == 1;
            if (OnGuildRedBoxTimerUpdate != null)
            {
                OnGuildRedBoxTimerUpdate();
            }
        }
    }

    protected void S2C_GotRedBoxInfo(Pt _info)
    {
        pt_send_red_packet_info_d196 pt = _info as pt_send_red_packet_info_d196;
        if (pt != null)
        {
            // The packet's numeric fields are narrowed to int, except uid, which is kept as a
            // ulong.
            HasUID = pt.uid;
            Name = pt.name;
            Prof = (int)pt.prof;
            HasRestRedCount = (int)pt.balance;
            SendDiamond = (int)pt.sendnumber;
            if (OnGuildRedBoxInfoUpdate != null)
            {
                OnGuildRedBoxInfoUpdate();
            }
        }
    }

    protected void S2C_GotRedBoxResult(Pt _info)
    {
        pt_red_packet_rewards_d190 pt = _info as pt_red_packet_rewards_d190;
        if (pt != null)
        {
            GameCenter.uIMng.GenGUI(GUIType.GUILDREDBOXRESULT, true);
            RedBoxResult = (int)pt.packet_rewards_num;
            if (OnGuildRedBoxResultUpdate != null)
            {
                OnGuildRedBoxResultUpdate();
            }
        }
    }

    public void C2S_RequestSendSoulStoneInfo()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 12008;
        NetMsgMng.SendMsg(msg);
    }

    public void C2S_RequestSendSoulStoneDonation(ulong _id)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = 12009;
        msg.data = _id;
        NetMsgMng.SendMsg(msg);
    }

    public void C2S_RequestSendSoulStoneDonation(ulong _actid, ulong _itemid)
    {
        pt_action_two_int_d012 msg = new pt_action_two_int_d012();
        msg.action = 12010;
        msg.data_One = _actid;
        msg.data_Two = _itemid;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// Action 1291 with the given id widened to ulong; a negative int would become a very large
    /// ulong.
    /// </summary>
    public void C2S_RequestSendHowmuchWages(int _id)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = 1291;
        msg.data = (ulong)_id;
        NetMsgMng.SendMsg(msg);
    }

    public void C2S_RequestRedBoxTimes()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 1290;
        NetMsgMng.SendMsg(msg);
    }

    public void C2S_RequestRedBoxInfo()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 1304;
        NetMsgMng.SendMsg(msg);
    }

    public void C2S_RequestSendRedBox(int _id)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = 1288;
        msg.data = (ulong)_id;
        NetMsgMng.SendMsg(msg);
    }

    public void C2S_RequestGotRedBox()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 1289;
        NetMsgMng.SendMsg(msg);
    }

    public void C2S_RequestGotRankReward()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 1292;
        NetMsgMng.SendMsg(msg);
    }

    public void C2S_RequestGotWageReward()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 1352;
        NetMsgMng.SendMsg(msg);
    }

    public void C2S_RequestGuildDungeonInfo()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 1294;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// Sends the dungeon chosen in SelectDungeonIndexID together with the minimum level, gear score
    /// and guild post a joiner must have, each cast to uint.
    /// </summary>
    public void C2S_RequestGuildDungeonCall(int lev, int _gs, int _playerGuildLev)
    {
        pt_req_guild_call_upon_d193 msg = new pt_req_guild_call_upon_d193();
        msg.call_upon_id = (uint)SelectDungeonIndexID;
        msg.min_lev = (uint)lev;
        msg.min_gs = (uint)_gs;
        msg.min_post = (uint)_playerGuildLev;
        NetMsgMng.SendMsg(msg);
    }

    public void C2S_RequestGuildTeamInfo()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 1296;
        NetMsgMng.SendMsg(msg);
    }

    public void C2S_RequestGuildIntoDungeon()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 1297;
        NetMsgMng.SendMsg(msg);
    }

    public void C2S_RequestDisbandGuildCall()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 1298;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// Action 1300 carries the call's id and an index value, widened to ulong as the second value.
    /// </summary>
    public void C2S_RequestAgreeGuildCall(ulong _id, int index)
    {
        pt_action_two_int_d012 msg = new pt_action_two_int_d012();
        msg.action = 1300;
        msg.data_One = _id;
        msg.data_Two = (ulong)index;
        NetMsgMng.SendMsg(msg);
    }

    public void C2S_RequestRefuseGuildCall(ulong _id)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = 1295;
        msg.data = _id;
        NetMsgMng.SendMsg(msg);
    }

    public void C2S_RequestGuildCall()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 1301;
        NetMsgMng.SendMsg(msg);
    }

    public void C2S_RequestQuitGuildCall()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 1299;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 工会红点
    /// </summary>
    public void GuildTip()
    {
        // The guild-info red point follows NewMemberTip alone: on when it is true, off when it is
        // false.
        if (NewMemberTip)
        {
            GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.GuildInfo);
        }
        else
        {
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.GuildInfo);
        }
    }

    /// <summary>
    /// Reacts to a member leaving or being removed. If the name is the player's own, all own-guild
    /// data is wiped; otherwise the first cached member with that name is taken out.
    /// </summary>
    private void MemberUpdate(string _name)
    {
        // Names are compared by plain string equality with the main player's name, since the
        // records carry names rather than ids.
        if (_name == GameCenter.mainPlayerMng.MainPlayerInfo.Name)
        {
            SetGuildInfo();
        }
        else
        {
            foreach (GuildMemberData member in guildMemberDic.Values)
            {
                // The break right after Remove stops the loop, so only the first match is removed
                // and iteration does not continue over the changed collection.
                if (member.memberName == _name && guildMemberDic.ContainsKey(member.memberID))
                {
                    guildMemberDic.Remove(member.memberID);
                    break;
                }
            }
            if (myGuildInfo != null)
            {
                myGuildInfo.UpdateGuildMember(guildMemberDic);
            }
            if (OnUpdateMemberEvent != null)
            {
                OnUpdateMemberEvent();
            }
        }
    }

    /// <summary>
    /// 清空自己的工会数据
    /// </summary>
    private void SetGuildInfo()
    {
        // Clears the own-guild caches and closes both guild windows. Setting NewMemberTip raises
        // OnTipChangeEvent along the way.
        myGuildInfo = null;
        guildMemberDic.Clear();
        guildSpoilsDic.Clear();
        guildDungeonDic.Clear();
        NewMemberTip = false;
        GuildTip();
        GameCenter.uIMng.HideGUI(GUIType.GUILDMAIN);
        GameCenter.uIMng.HideGUI(GUIType.GUILDCREATE);
    }

    /// <summary>
    /// Removes the invitation whose UserName matches _data, and only that one; the event is raised
    /// even when nothing matched.
    /// </summary>
    public void UpdateInvitedData(GuildeInvitedData _data)
    {
        GuildeInvitedData oldData = guildeInvitedDataList.Find((GuildeInvitedData temp) =>
        {
            return string.Equals(_data.UserName, temp.UserName);
        });
        if (oldData != null)
        {
            guildeInvitedDataList.Remove(oldData);
        }
        if (UpdateInvitedDataEvent != null)
        {
            UpdateInvitedDataEvent();
        }
    }

    /// <summary>
    /// Empties every pending invitation at once and notifies listeners in the same way.
    /// </summary>
    public void RemoveAllInvitedData()
    {
        guildeInvitedDataList.Clear();
        if (UpdateInvitedDataEvent != null)
        {
            UpdateInvitedDataEvent();
        }
    }
    #endregion

    #region  魂器bossPK

    /// <summary>
    /// 比赛的最大支持队伍数量
    /// </summary>
    public static readonly int MAX_GGB_SP_TEAM = 16;

    /// <summary>
    /// 当前的淘汰赛赛季
    /// </summary>
    private GGBStatus _curGGBStatus = GGBStatus.GGB_STATUS_NOT_START;

    /// <summary>
    /// 服务器数据
    /// </summary>
    private pt_ggb_info_e200 ServerData = null;

    /// <summary>
    /// Last my-team packet. The FP* getters read it and fall back to 0 or an empty string while it
    /// is null.
    /// </summary>
    private pt_ggb_my_team_info_e201 MyTeamServerData = null;

    /// <summary>
    /// 双方均已知信息
    /// </summary>
    private pt_ggb_group_info_e202 serverGGBGroupInfo = null;

    /// <summary>
    /// 客户端上一状态当前队伍的信息
    /// </summary>
    private CGGBSpTeamState[] ClientTeamPosInfo = new CGGBSpTeamState[MAX_GGB_SP_TEAM];
    /// <summary>
    /// Because this is a struct kept in an array, writes to ClientTeamPosInfo[i].info change the
    /// array slot itself. Callers of SPClientTeamPosInfo get the same array and see those changes.
    /// </summary>
    public struct CGGBSpTeamState
    {
        public ggb_team_pos_info info;
        public bool isOut;
    }

    /// <summary>
    /// UI刷新
    /// </summary>
    public System.Action OnGetGGBEvent;

    /// <summary>
    /// UI刷新
    /// </summary>
    public System.Action OnGetGGBMyTeamEvent;

    /// <summary>
    /// UI刷新
    /// </summary>
    public System.Action OnGetGGBGroupVsInfoEvent;
    /// <summary>
    /// Receives each brief scene packet unchanged; the handler forwards it only while someone is
    /// subscribed.
    /// </summary>
    public System.Action<pt_ggb_scene_brief_info_e203> OnGetGGBBattleSceneInfo;
    /// <summary>
    /// Receives the report type and its string data. The enum comments below give the layout of the
    /// data for some types.
    /// </summary>
    public System.Action<Scene_Report_Type, List<string>> OnGetGGBBattleSceneLogEvent;
    public System.Action<pt_ggb_battle_log_e205> OnGetGGBWarnewspaperEvent;
    public System.Action OnRedUpdate;
    public System.Action<GGBStatus> OnGGBNotifyEvent;
    public System.Action OnBattleWaitTime;
    /// <summary>
    /// Both flags start true, so the first knockout info packet in a status that allows them raises
    /// the team-war red point.
    /// </summary>
    private bool _toggleRed = true;
    private bool _seared = true;

    /// <summary>
    /// 淘汰赛晋级赛阶段情况，16强,8强等情况，FPeriodDetails的values
    /// </summary>
    public enum GGBRanking
    {
        /// <summary>
        /// The order runs from 16 teams down to the final; Count is a sentinel value and is not a
        /// stage.
        /// </summary>
        GGB16,
        GGB8,
        GGB4,
        GGB2,
        GGB1,
        Count
    }

    /// <summary>
    /// 第一周期结束晋级赛的组信息
    /// </summary>
    protected List<ggb_first_period_detail> FirstPeriodDetails
    {
        // Returns null rather than an empty list, so callers only need a null check before
        // indexing [0].
        get
        {
            if (ServerData == null || ServerData.first_period == null || ServerData.first_period.Count == 0)
            {
                return null;
            }
            return ServerData.first_period;
        }
    }

    /// <summary>
    /// 选择对方，布置阵容信息List
    /// </summary>
    protected List<ggb_second_period_detail> SecondPeriodDetails
    {
        // Follows the same rule as FirstPeriodDetails: missing data, a null list or an empty list
        // all give null.
        get
        {
            if (ServerData == null || ServerData.second_period == null || ServerData.second_period.Count == 0)
            {
                return null;
            }
            return ServerData.second_period;
        }
    }

    /// <summary>
    /// Cast straight from the server's result field, so each member's position must match the
    /// server's numbering, starting with 0 for no result.
    /// </summary>
    public enum GGBResultStatus
    {
        GGB_RESULT_NON = 0,
        GB_RESULT_LOSE,
        GGB_RESULT_WIN,
        GGB_RESULT_NO_OPPOENT_WIN,//本周期轮空赢
        GGB_RESULT_TOP8_WIN,//第一周期对方组弃权赢
        GGB_RESULT_TIMEOUT,//手动战斗超过2分钟
    }

    #region Request Methods
    /// <summary>
    /// Requests the overall contest info and the own-team info one after the other; their replies
    /// fill ServerData and MyTeamServerData.
    /// </summary>
    public void C2S_RequestAllGGBData()
    {
        C2S_RequestGGBinfo();
        C2S_RequestGGBMyTeam();
    }
    /// <summary>
    /// C2S_GGB_INFO 0xE100 57600  请求GGB整体数据
    /// </summary>
    public void C2S_RequestGGBinfo()
    {
        C2S_NoDataAsk(GuildAction.ACTION_REQ_GGB_INFO);
    }

    /// <summary>
    /// 请求观战
    /// C2S_GGB_WATCH  请求观战 target_grou是1表示本方的时候
    /// </summary>
    public void C2S_GGBWatch(int _data)
    {
        // Action 10071 requests to watch a battle, with the target given as the value.
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = 10071;
        msg.data = (ulong)_data;
        // The wait countdown is reset to 0 before the watch request is sent; S2C_GGB_BattleWaiting
        // fills it again if the server reports a wait.
        battleWaitTime = 0;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 获取我方的组队信息（包括我的阵容）没有调整过策赛点不会消耗
    /// C2S_GGB_TEAM e101 57601
    /// </summary>
    public void C2S_RequestGGBMyTeam()
    {
        C2S_NoDataAsk(GuildAction.ACTION_REQ_GGB_MY_TEAM);

    }

    /// <summary>
    /// 调整策略
    /// </summary>
    /// <param name="_data"></param>
    public void C2S_GGBChangeStrategy(int _data)
    {
        // Action 10073 carries the chosen strategy value.
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = 10073;
        msg.data = (ulong)_data;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 调整鼓舞
    /// C2S_GGB_INSPIRE 每次调整消耗2%当前拥有金币
    /// </summary>
    public void C2S_GGBInspire()
    {
        C2S_NoDataAsk(GuildAction.ACTION_REQ_GGB_INSPIRE);
    }



    #endregion

    #region 下注
    /// <summary>
    ///        C2S_GGB_STAKE 下注(纯竞猜)
    /// </summary>
    public void C2S_GGB_Stake(StakeType _data1, int _data2, ulong _data3)
    {
        // The stake type is sent as its enum number (0, 1 or 2), followed by the second value and
        // the ulong amount.
        pt_action_tri_int_f025 msg = new pt_action_tri_int_f025();
        msg.action = 10075;
        msg.data_One = (ulong)_data1;
        msg.data_Two = (ulong)_data2;
        msg.data_Three = _data3;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// Member order gives the values sent on the wire, so STAKE_TYPE_1 goes out as 1 and
    /// STAKE_TYPE_2 as 2.
    /// </summary>
    public enum StakeType
    {
        //下注类型1-组，2-决赛
        STAKE_TYPE_NON,
        STAKE_TYPE_1,
        STAKE_TYPE_2,
    }

    #endregion

    #region 第一阶段 第几组信息
    /// <summary>
    ///         C2S_GGB_GROUPINFO 第一阶段，查看第几组的信息 目前取消了 现阶段为全服查看.....
    ///         C2S_GGB_GROUP品 target_grou数据格式4字节
    /// </summary>
    /// <param name="_data"></param>
    public void C2S_GGB_Grou(int _data)
    {
        // Action 10076 carries the group number as the value.
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = 10076;
        msg.data = (ulong)_data;
        NetMsgMng.SendMsg(msg);
    }
    #endregion

    #region 获取场景记录和战况 
    /// <summary>
    /// C2S_REQ_GGB_BATTLE_LOG 
    /// </summary>
    public void C2S_GGB_BattleLog()
    {
        C2S_NoDataAsk(GuildAction.CTION_REQ_GGB_BATTLE_LOG);
    }
    #endregion

    #region 使用神器
    /// <summary>
    /// C2S_GGB_USE_SHENQI
    /// </summary>
    public void C2S_GGB_GGBUSE_SHENQI(int _data)
    {
        // Action 10078 carries the value that selects which item to use.
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = 10078;
        msg.data = (ulong)_data;
        NetMsgMng.SendMsg(msg);
    }
    #endregion

    #region Repond Methods
    /// <summary>
    /// S2C_GGB_INFO   57856 e200 大体数据
    /// </summary>
    /// <param name="_pt"></param>
    protected void S2C_GetGGBInfo(Pt _pt)
    {
        pt_ggb_info_e200 pt = _pt as pt_ggb_info_e200;
        if (pt != null)
        {
            Debug.Log((GGBStatus)pt.status + " <<--  ");
            // The whole packet is kept, and the knockout getters read their data from it.
            ServerData = pt;
            // The status is stored before UpdateClientTeamInfo runs, because that method works out
            // the current stage from _curGGBStatus.
            _curGGBStatus = (GGBStatus)pt.status;

            UpdateClientTeamInfo();

            // This path only adds the team-war red point. It is removed through the ToggleRed and
            // SeaStrategyRed setters once both are false.
            if (ToggleRed || SeaStrategyRed)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.TeamWar);
            }

            if (OnGetGGBEvent != null)
            {
                OnGetGGBEvent();
            }
        }
    }

    /// <summary>
    /// S2C_GGB_INFO   57857 e201 自己的战队后加信息
    /// </summary>
    /// <param name="_pt"></param>
    protected void S2C_GetGGBMyTeamInfo(Pt _pt)
    {
        pt_ggb_my_team_info_e201 pt = _pt as pt_ggb_my_team_info_e201;
        if (pt != null)
        {
            // Replaces the previous own-team snapshot wholesale; nothing is merged.
            MyTeamServerData = pt;


            if (OnGetGGBMyTeamEvent != null)
            {
                OnGetGGBMyTeamEvent();
            }
        }
    }
    /// <summary>
    /// S2C_GET_GROU_INFO  57858   e202  双方的信息
    /// </summary>
    /// <param name="_pt"></param>
    protected void S2C_GetGGBGroupInfo(Pt _pt)
    {
        pt_ggb_group_info_e202 pt = _pt as pt_ggb_group_info_e202;
        if (pt != null)
        {
            // Replaces the cached group information. The strategy and inspire setters further down
            // then edit this same object.
            serverGGBGroupInfo = pt;
            if (OnGetGGBGroupVsInfoEvent != null)
            {
                OnGetGGBGroupVsInfoEvent();
            }
        }
    }

    //第二阶段简报，每20s推送，结束前不推各种刷新信息，推这个
    //57859	e203	S2C_GGB_SCENE_BRIEF_INFO	第二阶段战况，每20s推送
    protected void S2C_GGBSceneBriefInfo_SvrPush(Pt _pt)
    {
        pt_ggb_scene_brief_info_e203 pt = _pt as pt_ggb_scene_brief_info_e203;
        if (pt != null && OnGetGGBBattleSceneInfo != null)
        {
            OnGetGGBBattleSceneInfo(pt);
        }
    }

    /// <summary>
    /// Numbering starts at 1, so the report_type cast in S2C_GGB_SceneReport_SvrPush relies on the
    /// server using the same values.
    /// </summary>
    public enum Scene_Report_Type
    {
        REPORT_USER_ENTER = 1,
        REPORT_USER_OUT,
        REPORT_ROBOT_WIN, // 机器人 胜 datas：["xxx服务器", ”xxx工会“]
        REPORT_TEAM_WIN,  // 战队 胜 "xxx服务器", "xxx公会"
        REPORT_USE_SHENQI //使用神器 datas：["xxx服务器", ”xxx工会“, "我方/对方", 神器id]
    }

    //57860	e204	S2C_GGB_SCENE_REPORT	第二阶段场景战报（报名、战斗结果、淘汰、场景神器等战况），有更新时推送
    /// <summary>
    /// S2C_GGB_SCENE_REPORT
    /// </summary>
    /// <param name="_pt"></param>
    protected void S2C_GGB_SceneReport_SvrPush(Pt _pt)
    {
        pt_ggb_scene_report_e204 pt = _pt as pt_ggb_scene_report_e204;
        if (pt != null && OnGetGGBBattleSceneLogEvent != null)
        {
            // The raw report_type is cast to Scene_Report_Type without a range check and passed on
            // with the packet's data list.
            OnGetGGBBattleSceneLogEvent((Scene_Report_Type)pt.report_type, pt.datas);
        }
    }

    //57861	e205	S2C_GGB_BATTLE_LOG	手动战斗战况战报
    /// <summary>
    /// S2C_GGB_BATTLE_LOG
    /// </summary>
    /// <param name="_pt"></param>
    protected void S2C_GGB_BattleLog(Pt _pt)
    {
        pt_ggb_battle_log_e205 pt = _pt as pt_ggb_battle_log_e205;
        if (pt != null && OnGetGGBWarnewspaperEvent != null)
        {
            OnGetGGBWarnewspaperEvent(pt);
        }
    }

    //57862	e206	S2C_GGB_NOTIFY	通知开始报名、预测倒计时等
    /// <summary>
    /// S2C_GGB_NOTIFY
    /// </summary>
    /// <param name="_pt"></param>
    protected void S2C_GGB_Notify_SvrPush(Pt _pt)
    {
        pt_ggb_nofity_e206 pt = _pt as pt_ggb_nofity_e206;
        if (pt != null && OnGGBNotifyEvent != null)
        {
            // The status is cast to GGBStatus and only forwarded; this handler does not change
            // _curGGBStatus.
            OnGGBNotifyEvent((GGBStatus)pt.status);
        }
    }

    //57863	e207	S2C_GGB_BATTLE_RESULT	战斗结果（战况结束，发放三等奖）
    /// <summary>
    /// S2C_GGB_BATTLE_RESULT 战斗奖励 
    /// </summary>
    /// <param name="_pt"></param>
    protected void S2C_GGB_BattleResult(Pt _pt)
    {
        pt_ggb_battle_result_e207 pt = _pt as pt_ggb_battle_result_e207;
        if (pt != null)
        {
            // The dungeon type and the result packet are placed on the settlement manager before
            // its window is generated, so the window can read both.
            GameCenter.settlementMng.DungeonsType = DungeonsType.GUILDWAR;
            GameCenter.settlementMng.ggbBattleResult = pt;
            GameCenter.uIMng.GenGUI(GUIType.ARENASETTLEMENT, true);
        }
    }

    //57864	e208	S2C_GGB_BATTLE_WAITING	手动战斗等待剩余时间推送（删除战场前，每1s推送一次），进入观战前检查是否在战斗，如果是可以提示客户端方可等待

    /// <summary>
    /// S2C_GGB_BATTLE_WAITING
    /// </summary>
    /// <param name="_pt"></param>
    protected void S2C_GGB_BattleWaiting(Pt _pt)
    {
        pt_ggb_battle_waiting_e208 pt = _pt as pt_ggb_battle_waiting_e208;
        if (pt != null)
        {
            Debug.Log(pt.waiting_seconds + "---");
            // waiting_seconds is cast to int and stored, then listeners are told to refresh their
            // countdown.
            battleWaitTime = (int)pt.waiting_seconds;
            if (OnBattleWaitTime != null)
            {
                OnBattleWaitTime();
            }
        }
    }

    #endregion
    #region Base InnerClass
    /// <summary>
    /// Values are implicit from 0 in this order and are cast directly from the server's status
    /// field, so inserting a member would shift every later status.
    /// </summary>
    public enum GGBStatus
    {
        GGB_STATUS_NOT_START, //跨服海战 开始之前
        GGB_STATUS_FIRST_PERIOD_PRE, //第一阶段 选择对手阶段//删了
        GGB_STATUS_FIRST_PERIOD, //第一阶段 战斗中
        GGB_STATUS_FIRST_PERIOD_FINISH, //第一阶段 战斗结束阶段
        GGB_STATUS_TOP_16_PRE, //16强 选择对手阶段//删了
        GGB_STATUS_TOP_16, //16强 战斗中
        GGB_STATUS_TOP_8_PRE, //8强 选择对手阶段//删了
        GGB_STATUS_TOP_8, //8强 战斗中
        GGB_STATUS_TOP_4_PRE, //4强 选择对手阶段//删了
        GGB_STATUS_TOP_4, //4强 战斗中
        GGB_STATUS_TOP_2_PRE, //2强 选择对手阶段//删了
        GGB_STATUS_TOP_2, //2强 战斗中
        GGB_STATUS_TOP_1, //1强 战斗中
        GGB_STATUS_NOT_OPEN //跨服海战 尚未开启
    }
    /// <summary>
    /// Cast from ServerData.promotion_result by FirstPeriodMyTeamStatus; the values start at 1.
    /// </summary>
    public enum GuildTeamStatus
    {
        GGB_PROMOTIONS = 1, //进阶赛中，你的工会晋级
        GGB_DIE_OUT = 2, //进阶赛中，你的工会被淘汰
        GGB_GO_ON = 3 //进阶赛中，你的工会继续晋级中
    }
    #endregion
    #endregion
    #region Utility Methods
    /// <summary>
    /// 显示 工会名 服务器名
    /// </summary>
    /// <param name="_serverName"></param>
    /// <param name="_guildName"></param>
    /// <returns></returns>
    public static string ShowGuildName(string _serverName, string _guildName)
    {
        // The guild name comes first and the server name second, separated by one space. For
        // example, server "S1" and guild "Alpha" give "Alpha S1".
        return _guildName + " " + _serverName;
    }



    /// <summary>
    /// 淘汰赛队伍数据信息
    /// </summary>
    public List<ggb_team_pos_info> SPGGBTeamPosInfo
    {
        // Only the first second-period entry is used; its datas list holds every knockout slot
        // keyed by pos.
        get
        {
            if (SecondPeriodDetails == null)
            {
                return null;
            }
            return SecondPeriodDetails[0].datas;
        }
    }

    /// <summary>
    /// 我的队伍在淘汰赛的什么名次
    /// </summary>
    public GGBRanking CurGGBSPRanking
    {
        get
        {
            // Works the stage out from the stored status each time it is read, so it changes as
            // soon as a new info packet sets _curGGBStatus.
            return GetKnockoutRanking(_curGGBStatus);
        }
    }

    /// <summary>
    /// 获取淘汰赛对应位置信息
    /// 1-16 16强
    /// 17-24 8强
    /// 25-28 4强
    /// 29-30 2强
    ///   31 1强
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public ggb_team_pos_info GetGGBSpTeamDetail(int index)
    {
        // Linear search by pos that returns the first matching entry. An empty slot, a pos that is
        // missing, or no second-period data all give null.
        if (SPGGBTeamPosInfo == null)
        {
            return null;
        }
        for (int i = 0; i < SPGGBTeamPosInfo.Count; i++)
        {
            ggb_team_pos_info info = SPGGBTeamPosInfo[i];
            if (info.pos == index)
            {
                return info;
            }
        }
        return null;
    }

    /// <summary>
    /// Two slots hold the same team when both guild name and server name are equal; if either side
    /// is null the answer is false.
    /// </summary>
    private bool MatchTeam(ggb_team_pos_info _Serdata, ggb_team_pos_info _Clinetdata)
    {
        if (_Serdata == null || _Clinetdata == null)
        {
            return false;
        }
        else if (_Serdata.guild_name == _Clinetdata.guild_name && _Serdata.servername == _Clinetdata.servername)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 清除缓存的队伍信息
    /// </summary>
    protected void ClearClientTeamInfo()
    {
        // Resets each of the 16 slots to no team and marked out.
        for (int i = 0; i < MAX_GGB_SP_TEAM; i++)
        {
            ClientTeamPosInfo[i].info = null;
            ClientTeamPosInfo[i].isOut = true;
        }
    }
    /// <summary>
    /// 我方队伍名次当前有效信息，公布初赛菜进入淘汰赛之前调用，toggle里面有发送协议号
    /// </summary>
    protected void UpdateClientTeamInfo()
    {
        // For each first-round slot 1 to 16, this copies the team and decides from the later-round
        // slots whether it is still in. Statuses outside the knockout map to GGB16, so every slot
        // then counts as in.
        for (int i = 0; i < MAX_GGB_SP_TEAM; i++)
        {
            ClientTeamPosInfo[i].info = GetGGBSpTeamDetail(i + 1);

            // At the 16-team stage no one has been knocked out yet, so every slot is marked as in,
            // whether or not a team is there.
            if (CurGGBSPRanking == GGBRanking.GGB16)
            {
                ClientTeamPosInfo[i].isOut = false;
            }
            else if (CurGGBSPRanking == GGBRanking.GGB8)
            {
                // The 8-team slots are positions 17 to 24, found as 16 + j + 1. A first-round team
                // that appears in none of them ends up marked out.
                for (int j = 0; j < 8; j++)
                {
                    ggb_team_pos_info _matchdata = GetGGBSpTeamDetail(MAX_GGB_SP_TEAM + j + 1);
                    if (MatchTeam(_matchdata, ClientTeamPosInfo[i].info))
                    {
                        ClientTeamPosInfo[i].isOut = false;
                        break;
                    }
                    else
                    {
                        ClientTeamPosInfo[i].isOut = true;
                    }
                }
            }
            else if (CurGGBSPRanking == GGBRanking.GGB4)
            {
                // The 4-team slots are positions 25 to 28, found as 16 + 8 + j + 1.
                for (int j = 0; j < 4; j++)
                {
                    ggb_team_pos_info _matchdata = GetGGBSpTeamDetail(MAX_GGB_SP_TEAM + 8 + j + 1);
                    if (MatchTeam(_matchdata, ClientTeamPosInfo[i].info))
                    {
                        ClientTeamPosInfo[i].isOut = false;
                        break;
                    }
                    else
                    {
                        ClientTeamPosInfo[i].isOut = true;
                    }
                }
            }
            else if (CurGGBSPRanking == GGBRanking.GGB2)
            {
                // The final pair is positions 29 and 30. For example, a team at slot 5 that
                // reappears at 29 stays in, and any other team is marked out.
                for (int j = 0; j < 2; j++)
                {
                    ggb_team_pos_info _matchdata = GetGGBSpTeamDetail(MAX_GGB_SP_TEAM + 8 + 4 + j + 1);
                    if (MatchTeam(_matchdata, ClientTeamPosInfo[i].info))
                    {
                        ClientTeamPosInfo[i].isOut = false;
                        break;
                    }
                    else
                    {
                        ClientTeamPosInfo[i].isOut = true;
                    }
                }
            }
            else if (CurGGBSPRanking == GGBRanking.GGB1)
            {
                // Position 31 is the single winner's slot; only the team that matches it stays in.
                ggb_team_pos_info _matchdata = GetGGBSpTeamDetail(MAX_GGB_SP_TEAM + 8 + 4 + 2 + 1);
                if (MatchTeam(_matchdata, ClientTeamPosInfo[i].info))
                {
                    ClientTeamPosInfo[i].isOut = false;
                }
                else
                {
                    ClientTeamPosInfo[i].isOut = true;
                }
            }
        }
    }

    public bool TeamIsOut(int pos)
    {
        ggb_team_pos_info teamPosInfo = GetGGBSpTeamDetail(pos);
        if (teamPosInfo == null)
        {
            return true;
        }
        /// 0-待选择 1-公会淘汰 2-公会晋级
        if (teamPosInfo.promotion_result == 2)
        {
            return true;
        }
        return false;
    }

    private bool StepMatching(ggb_team_pos_info matchData, int start, int end)
    {
        for (int i = start; i < (start + end); i++)
        {
            ggb_team_pos_info _posdata = GetGGBSpTeamDetail(i);
            if (MatchTeam(matchData, _posdata))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 传递淘汰赛阶段返回16,8,4,2,1阶段
    /// </summary>
    /// <param name="_status"></param>
    /// <returns></returns>
    public GGBRanking GetKnockoutRanking(GGBStatus _status)
    {
        // Both the selection status and the fighting status of a round map to the same stage.
        switch (_status)
        {
            case GGBStatus.GGB_STATUS_TOP_16_PRE:
            case GGBStatus.GGB_STATUS_TOP_16:
                return GGBRanking.GGB16;
            case GGBStatus.GGB_STATUS_TOP_8_PRE:
            case GGBStatus.GGB_STATUS_TOP_8:
                return GGBRanking.GGB8;
            case GGBStatus.GGB_STATUS_TOP_4_PRE:
            case GGBStatus.GGB_STATUS_TOP_4:
                return GGBRanking.GGB4;
            case GGBStatus.GGB_STATUS_TOP_2_PRE:
            case GGBStatus.GGB_STATUS_TOP_2:
                return GGBRanking.GGB2;
            case GGBStatus.GGB_STATUS_TOP_1:
                return GGBRanking.GGB1;
        }
        // Any status outside the knockout rounds, such as not started or the first period, falls
        // back to GGB16.
        return GGBRanking.GGB16;
    }

    /// <summary>
    /// 淘汰赛讯息中获取信息的淘汰赛内都是什么信息
    /// 
    /// 1-16 16强
    /// 17-24 8强
    /// 25-28 4强
    /// 29-30 2强
    ///   31 1强
    /// </summary>
    /// <param name="_team"></param>
    /// <returns></returns>
    public GGBRanking GetTeamRanking(ggb_team_pos_info _team)
    {
        // Scans every slot without stopping, so the last matching entry in list order decides the
        // stage. A team with no match, or a pos outside 1 to 31, leaves the result at GGB16.
        GGBRanking curTeamRanking = GGBRanking.GGB16;

        for (int i = 0; SPGGBTeamPosInfo != null && i < SPGGBTeamPosInfo.Count; i++)
        {
            ggb_team_pos_info info = SPGGBTeamPosInfo[i];
            if (MatchTeam(info, _team))
            {
                if (info.pos >= 1 && info.pos <= 16)
                {
                    curTeamRanking = GGBRanking.GGB16;
                }
                else if (info.pos >= 17 && info.pos <= 24)
                {
                    curTeamRanking = GGBRanking.GGB8;
                }
                else if (info.pos >= 25 && info.pos <= 28)
                {
                    curTeamRanking = GGBRanking.GGB4;
                }
                else if (info.pos >= 29 && info.pos <= 30)
                {
                    curTeamRanking = GGBRanking.GGB2;
                }
                else if (info.pos == 31)
                {
                    curTeamRanking = GGBRanking.GGB1;
                } 
            }
        }


        return curTeamRanking;
    }

    /// <summary>
    /// 显示的淘汰赛信息表，根据当前阶段显示
    /// 局部标题应该显示 ：《XX赛》
    /// </summary>
    /// <param name="_rank"></param>
    /// <returns></returns>
    public string GetGGBStatusString(GGBRanking _rank)
    {
        // The labels are read from the text-replace config by id rather than hard-coded; Count, or
        // any other value, gives an empty string.
        switch (_rank)
        {
            case GGBRanking.GGB16:
                return ConfigMng.Instance.GetTextReplaceConfigRef(237).textReplace; //"16强";
            case GGBRanking.GGB8:
                return ConfigMng.Instance.GetTextReplaceConfigRef(238).textReplace; //"8强";
            case GGBRanking.GGB4:
                return ConfigMng.Instance.GetTextReplaceConfigRef(239).textReplace; //"4强";
            case GGBRanking.GGB2:
                return ConfigMng.Instance.GetTextReplaceConfigRef(240).textReplace; //"2强";
            case GGBRanking.GGB1:
                return ConfigMng.Instance.GetTextReplaceConfigRef(263).textReplace; //"决赛";
        }
        return string.Empty;
    }

    #endregion
    #region GET/SET
    /// <summary>
    /// 当前的淘汰赛赛季
    /// </summary>
    public GGBStatus CurGGBStatus { get { return _curGGBStatus; } }

    /// <summary>
    /// 全服参与人数
    /// </summary>
    public int TotalServer
    {
        get
        {
            // Without an info packet this reports 0.
            if (ServerData != null)
            {
                return ServerData.total_server;
            }
            return 0;
        }
    }

    /// <summary>
    /// 是否报名成功 0等于未报名 1等于报名
    /// </summary>
    public bool IsCandidate
    {
        get
        {
            if (ServerData == null)
            {
                return false;
            }
            // Any nonzero is_candidate counts as signed up; 0 or missing data counts as not signed
            // up.
            return ServerData.is_candidate == 0 ? false : true;
        }
    }

    /// <summary>
    /// 第一周期 自己的区服本组剩余工会个数
    /// </summary>
    public int FPeriodLeftGuildNum
    {
        get
        {
            // Reads only the first first-period entry; with no first-period data it reports 0
            // guilds left.
            return FirstPeriodDetails == null ? 0 : FirstPeriodDetails[0].left_num;
        }
    }

    /// <summary>
    /// 第一阶段结果
    /// </summary>
    public GGBResultStatus FPeriodResult
    {
        get
        {
            // With no first-period data the result defaults to a loss rather than to
            // GGB_RESULT_NON.
            return FirstPeriodDetails == null ? GGBResultStatus.GB_RESULT_LOSE : (GGBResultStatus)FirstPeriodDetails[0].result;
        }
    }

    /// <summary>
    /// 第一阶段 组的战斗记录（最多只取3个）
    /// </summary>
    public List<ggb_battle_record> FPeriodRecords
    {
        get
        {
            return FirstPeriodDetails == null ? null : FirstPeriodDetails[0].records;
        }
    }

    /// <summary>
    /// 第一阶段 自己的工会所处的状态
    /// </summary>
    public GuildTeamStatus FirstPeriodMyTeamStatus
    {
        get
        {
            // With no info packet this reports the team as knocked out; otherwise it casts the raw
            // promotion_result.
            return ServerData == null ? GuildTeamStatus.GGB_DIE_OUT : (GuildTeamStatus)ServerData.promotion_result;
        }
    }

    /// <summary>
    /// 本轮比赛的自己工会的战队是否开打（只决定是否可调整策略）
    /// </summary>
    public bool FPMyTeamIsFight
    {
        get
        {
            if (MyTeamServerData == null)
            {
                return false;
            }
            // Any nonzero is_fight means the team's match has started, which per the summary only
            // decides whether the strategy may still be changed.
            return MyTeamServerData.is_fight == 0 ? false : true;
        }
    }

    /// <summary>
    /// 本轮比赛 自己工会队自己的策略
    /// </summary>
    public int FPMyTeamStrategy
    {
        get
        {
            if (MyTeamServerData == null)
            {
                return 0;
            }
            return MyTeamServerData.strategy;
        }
    }

    /// <summary>
    /// 本轮比赛 自己工会队自己的鼓舞等级
    /// </summary>
    public int FPMyTeamInspireLv
    {
        get
        {
            if (MyTeamServerData == null)
            {
                return 0;
            }
            return MyTeamServerData.inspire_lv;
        }
    }

    /// <summary>
    /// 本轮比赛 对手工会队的服务器名字
    /// </summary>
    public string FPOpponentServerName
    {
        get
        {
            if (MyTeamServerData == null)
            {
                return string.Empty;
            }
            return MyTeamServerData.opponent_server_name;
        }
    }

    /// <summary>
    /// 本轮比赛 对手工会队的名称
    /// </summary>
    public string FPOpponentGuildName
    {
        get
        {
            if (MyTeamServerData == null)
            {
                return string.Empty;
            }
            return MyTeamServerData.opponent_guild_name;
        }
    }
    /// <summary>
    /// 本轮比赛 对方工会队的策略
    /// </summary>
    public int FPOpponentStrategy
    {
        get
        {
            if (MyTeamServerData == null)
            {
                return 0;
            }
            return MyTeamServerData.opponent_strategy;
        }
    }

    /// <summary>
    /// 本轮比赛 对方工会队的鼓舞等级
    /// </summary>
    public int FPOpponentInspireLv
    {
        get
        {
            if (MyTeamServerData == null)
            {
                return 0;
            }
            return MyTeamServerData.opponent_inspire_lv;
        }
    }

    /// <summary>
    /// 第二阶段 自己的工会对2组重编号从1开始
    /// </summary>
    public int SPMyPos
    {
        get
        {
            // Returns -1 when there is no second-period data, which is outside the 1-based range
            // of real positions.
            return SecondPeriodDetails == null ? -1 : SecondPeriodDetails[0].my_pos;
        }
    }

    /// <summary>
    /// 当前的海斗队伍信息
    /// </summary>
    public CGGBSpTeamState[] SPClientTeamPosInfo { get { return ClientTeamPosInfo; } }

    /// <summary>
    /// 当前的跨服海战信息
    /// </summary>
    public pt_ggb_group_info_e202 CurGGBGroupVsInfo { get { return serverGGBGroupInfo; } }

    /// <summary>
    /// Write-only. It stores the new strategy in the cached group info on the player's side, side 1
    /// or side 2. The group info must already have arrived, because the setter reads it without a
    /// null check.
    /// </summary>
    public byte ChangeGGBGroupMyStrategyInfo
    {
        set
        {
            // A my_team_pos other than 1 or 2 leaves both strategies unchanged.
            if (serverGGBGroupInfo.my_team_pos == 1)
            {
                serverGGBGroupInfo.strategy1 = value;
            }
            else if (serverGGBGroupInfo.my_team_pos == 2)
            {
                serverGGBGroupInfo.strategy2 = value;
            }
        }
    }

    /// <summary>
    /// Follows the same side rule as the strategy setter, but writes inspire_lv1 or inspire_lv2
    /// instead.
    /// </summary>
    public byte ChangeGGBGroupMyInspireInfo
    {
        set
        {
            if (serverGGBGroupInfo.my_team_pos == 1)
            {
                serverGGBGroupInfo.inspire_lv1 = value;
            }
            else if (serverGGBGroupInfo.my_team_pos == 2)
            {
                serverGGBGroupInfo.inspire_lv2 = value;
            }
        }
    }

    /// <summary>
    /// 获取淘汰赛阶段押注位置
    /// </summary>
    public int KnockoutStakePos
    {
        // Tells which side the player has staked on: 1 if either stake of side 1 is positive,
        // otherwise 2 if either stake of side 2 is, otherwise 0.
        get
        {
            if (serverGGBGroupInfo == null)
            {
                return 0;
            }
            // Side 1 is checked first, so if stakes exist on both sides the answer is 1.
            if (serverGGBGroupInfo.stake11 > 0 || serverGGBGroupInfo.stake12 > 0)
            {
                return 1;
            }
            if (serverGGBGroupInfo.stake21 > 0 || serverGGBGroupInfo.stake22 > 0)
            {
                return 2;
            }
            return 0;
        }
    }

    public bool ToggleRed
    {
        get
        {
            // Before the contest starts and in the final round this reads false, whatever the
            // stored flag says.
            if (_curGGBStatus == GGBStatus.GGB_STATUS_NOT_START || _curGGBStatus == GGBStatus.GGB_STATUS_TOP_1)
            {
                return false;
            }
            return _toggleRed;
        }
        set
        {
            _toggleRed = value;
            // The team-war red point is removed only once both this flag and SeaStrategyRed read
            // false; the setter never adds it.
            if (_toggleRed == false && SeaStrategyRed == false)
            {
                GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.TeamWar);
            }
            if (OnRedUpdate != null)
            {
                OnRedUpdate();
            }
        }
    }
    public bool SeaStrategyRed
    {
        get
        {
            // This reads true only during the first period, while the own guild is still
            // advancing, and only if the stored flag is set.
            if (_curGGBStatus == GGBStatus.GGB_STATUS_FIRST_PERIOD_PRE || _curGGBStatus == GGBStatus.GGB_STATUS_FIRST_PERIOD)
            {
                if (FirstPeriodMyTeamStatus == GuildTeamStatus.GGB_GO_ON)
                {
                    return _seared;
                }
            }
            return false;
        }
        set
        {
            _seared = value;
            // Mirrors the ToggleRed setter. It compares the raw _seared flag rather than the
            // getter, and uses ToggleRed's status-aware getter for the other flag.
            if (ToggleRed == false && _seared == false)
            {
                GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.TeamWar);
            }
            if (OnRedUpdate != null)
            {
                OnRedUpdate();
            }
        }
    }

    /// <summary>
    /// Seconds left before the player can watch a battle; reset to 0 by C2S_GGBWatch and set by
    /// each waiting push.
    /// </summary>
    public int battleWaitTime { get; set; }
    #endregion
}
