/*
 * Shows a small pop-up menu of actions on another player, opened from the ranking, guild or chat
 * windows. Each static opener generates the window through the UI manager, fetches the instance,
 * refreshes the player's camp and calls the matching Ref method. That method hides every button
 * through HideBtn, moves the menu to the given position, stores the target's ID and name and turns
 * on only the buttons that fit that source. The click handlers bound in Awake then act on the
 * stored target, mostly by sending a request through a game manager and hiding the menu.
 */
using UnityEngine;
using st.net.NetBase;

public class CheckMenuWnd : GUIBase
{
    public GameObject closeBtn;
    public UIGrid grid;
    public GameObject checkData;
    public GameObject addFriend;
    public GameObject chat;

    public GameObject kickGuild;    // 将其驱逐出公会
    public GameObject dropMember;   // 将成员降至普通成员
    public GameObject giveChairman;   // 将成员升为会长（转让会长职位）
    public GameObject impeachChairman;  // 弹劾会长（会长之下的公会成员可使用）
    public GameObject giveViceChairman; // 将成员升为副会长

    public GameObject addBlackList; // 拉入黑名单

    /// <summary>
    /// Camp of the local player, compared with otherCampID in RefChat to decide whether the
    /// add-friend button shows.
    /// </summary>
    protected int myCampId;
    /// <summary>
    /// ID and name of the player the menu acts on; each Ref method writes them and the click
    /// handlers read them.
    /// </summary>
    protected ulong otherPlayerID;
    protected string otherName;
    protected int otherCampID;
    /// <summary>
    /// Guild info of the local player. Only OpenMenuByGuildWnd sets it, and RefGuild reads its
    /// Authority flags, so it must be set before RefGuild runs.
    /// </summary>
    private GuildInfo myInfo;

    private void Awake()
    {
        mutualExclusion = false;
        layer = GUIZLayer.NORMALWINDOW;
        // Any button reference may be left empty in the scene, so every binding here and every
        // SetActive below is guarded by a null check.
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = OnClickClose;
        }
        if (checkData != null)
        {
            UIEventListener.Get(checkData.gameObject).onClick = ClickCheckData;
        }
        if (addFriend != null)
        {
            UIEventListener.Get(addFriend.gameObject).onClick = ClickAddFriend;
        }
        if (chat != null)
        {
            UIEventListener.Get(chat.gameObject).onClick = ClickChat;
        }

        if (kickGuild != null)
        {
            UIEventListener.Get(kickGuild.gameObject).onClick = ClickKickGuild;
        }
        if (giveChairman != null)
        {
            UIEventListener.Get(giveChairman.gameObject).onClick = ClickTurnGuildLeader;
        }
        if (giveViceChairman != null)
        {
            UIEventListener.Get(giveViceChairman.gameObject).onClick = ClickTurnViceGuildLeader;
        }
        if (dropMember != null)
        {
            UIEventListener.Get(dropMember.gameObject).onClick = ClickDropMember;
        }
        if (addBlackList != null)
        {
            UIEventListener.Get(addBlackList.gameObject).onClick = ClickAddBlackList;
        }
        if (impeachChairman != null)
        {
            UIEventListener.Get(impeachChairman.gameObject).onClick = ClickImpeachChairman;
        }
        // The camp is read here once and again in each static opener, so a reused window still
        // compares against the player's current camp.
        myCampId = GameCenter.mainPlayerMng.MainPlayerInfo.Camp;
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
    }

    public static void OpenMenuByRankingWnd(RankingInfo _info, Vector3 _position)
    {
        // The window is generated first so that GetGui can find the instance; if GetGui still
        // returns null, nothing else happens.
        GameCenter.uIMng.GenGUI(GUIType.CHECKMENU, true);
        CheckMenuWnd _gui = GameCenter.uIMng.GetGui<CheckMenuWnd>(string.Empty);
        if (_gui != null)
        {
            _gui.myCampId = GameCenter.mainPlayerMng.MainPlayerInfo.Camp;
            _gui.RefRanking(_info, _position);
        }
    }

    public static void OpenMenuByGuildWnd(GuildMemberData _data, Vector3 _position)
    {
        GameCenter.uIMng.GenGUI(GUIType.CHECKMENU, true);
        CheckMenuWnd _gui = GameCenter.uIMng.GetGui<CheckMenuWnd>(string.Empty);
        if (_gui != null)
        {
            _gui.myCampId = GameCenter.mainPlayerMng.MainPlayerInfo.Camp;
            // This must be set before RefGuild, which reads myInfo.Authority with no null check.
            _gui.myInfo = GameCenter.guildMng.MyGuildInfo;
            _gui.RefGuild(_data, _position);
        }
    }

    public static void OpenMenuByChatWnd(ulong _playerID, string _name, int _camp, Vector3 _position)
    {
        GameCenter.uIMng.GenGUI(GUIType.CHECKMENU, true);
        CheckMenuWnd _gui = GameCenter.uIMng.GetGui<CheckMenuWnd>(string.Empty);
        if (_gui != null)
        {
            _gui.myCampId = GameCenter.mainPlayerMng.MainPlayerInfo.Camp;
            _gui.RefChat(_playerID, _name, _camp, _position);
        }
    }

    private void OnClickClose(GameObject _obj)
    {
        GameCenter.uIMng.HideGUI(GUIType.CHECKMENU);
    }

    private void ClickCheckData(GameObject _obj)
    {
        // The preview window is opened before the preview request for otherPlayerID is sent, and
        // the menu hides afterwards.
        GameCenter.uIMng.GenGUI(GUIType.PREVIEWOTHERS, true);
        GameCenter.previewManager.C2S_AskOPCPreview(otherPlayerID);
        GameCenter.uIMng.HideGUI(GUIType.CHECKMENU);
    }

    private void ClickAddFriend(GameObject _obj)
    {
        // A request goes out only when the friend list holds fewer than 50 entries and the target
        // is not already a friend. At 50 or more, client message 80 is shown instead, and the menu
        // hides in every case.
        if (GameCenter.newMyFriendMng.myFriendsList.Count < 50)
        {
            if (!GameCenter.newMyFriendMng.CheckPlayerIsMyFriendsByID(otherPlayerID))
            {
                GameCenter.newMyFriendMng.C2S_RequestAddFriend(otherPlayerID);
            }
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(80);
        }
        GameCenter.uIMng.HideGUI(GUIType.CHECKMENU);
    }

    private void ClickChat(GameObject _obj)
    {
        // Closes the menu and the ranking, guild and chat windows, then selects a private chat
        // addressed by otherName.
        GameCenter.uIMng.HideGUI(GUIType.CHECKMENU);
        GameCenter.uIMng.HideGUI(GUIType.RANKING);
        GameCenter.uIMng.HideGUI(GUIType.GUILDMAIN);
        GameCenter.uIMng.HideGUI(GUIType.CHAT);
        GameCenter.chatMng.SelectChatTypeByAnotherFun(ChatInfo.Type.Private, otherName);
    }

    private void ClickKickGuild(GameObject _obj)
    {
        // Asks for confirmation through client message 655 with the target's name. Only the
        // confirm callback sends the kick and hides the menu; the cancel callback does nothing, so
        // cancelling leaves the menu open.
        GameCenter.messageMng.AddClientMsg(655, new string[] { otherName },
                new MessageST.MessDel(a =>
                {
                    GameCenter.guildMng.C2S_OneDataAsk(GuildAction.OUTGUILD, otherPlayerID);
                    GameCenter.uIMng.HideGUI(GUIType.CHECKMENU);
                }), new MessageST.MessDel(a => { })
            );
    }

    private void ClickTurnGuildLeader(GameObject _obj)
    {
        // Uses the same confirmation pattern as kicking, with message 653; on confirm it sends a
        // position change for the target with value 1.
        GameCenter.messageMng.AddClientMsg(653, new string[] { otherName },
                new MessageST.MessDel(a =>
                {
                    GameCenter.guildMng.C2S_TwoDataAsk(GuildAction.POSITIONCHANGE, otherPlayerID, 1);
                    GameCenter.uIMng.HideGUI(GUIType.CHECKMENU);
                }), new MessageST.MessDel(a => { })
            );
    }

    private void ClickTurnViceGuildLeader(GameObject _obj)
    {
        // Sends the position change with value 2 directly, with no confirmation step.
        GameCenter.guildMng.C2S_TwoDataAsk(GuildAction.POSITIONCHANGE, otherPlayerID, 2);
        GameCenter.uIMng.HideGUI(GUIType.CHECKMENU);
    }

    private void ClickElder(GameObject _obj)
    {
        // Sends the same request with value 3, then hides the menu.
        GameCenter.guildMng.C2S_TwoDataAsk(GuildAction.POSITIONCHANGE, otherPlayerID, 3);
        GameCenter.uIMng.HideGUI(GUIType.CHECKMENU);
    }

    private void ClickDropMember(GameObject _obj)
    {
        // Sends the same request with value 4 for the dropMember button.
        GameCenter.guildMng.C2S_TwoDataAsk(GuildAction.POSITIONCHANGE, otherPlayerID, 4);
        GameCenter.uIMng.HideGUI(GUIType.CHECKMENU);
    }

    private void ClickAddBlackList(GameObject _obj)
    {
        // Sends the blacklist request only if the target is not already on the blacklist; the menu
        // hides either way.
        if (!GameCenter.newMyFriendMng.CheckPlayerIsBalckListByID(otherPlayerID))
        {
            GameCenter.newMyFriendMng.C2S_AddBlackListForId(otherPlayerID);
        }
        GameCenter.uIMng.HideGUI(GUIType.CHECKMENU);
    }

    private void ClickImpeachChairman(GameObject _obj)
    {
        // Nothing happens when the stored target is the local player. Otherwise confirmation
        // message 810 is shown, and its confirm callback sends the impeach request, which carries
        // no player ID. The menu hides at once, before the player answers.
        if (otherPlayerID != GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID)
        {//弹劾
            GameCenter.messageMng.AddClientMsg(810, new MessageST.MessDel(a => GameCenter.guildMng.C2S_RequireImpeach()),
                new MessageST.MessDel(a => { }));
            GameCenter.uIMng.HideGUI(GUIType.CHECKMENU);
        }
    }

    public void RefRanking(RankingInfo _info, Vector3 _position)
    {
        // HideBtn runs first so that buttons left on by an earlier opening from another source do
        // not stay visible.
        HideBtn();
        gameObject.transform.localPosition = _position;
        // With a null info the menu is still moved, but every button stays hidden and the stored
        // target is unchanged.
        if (_info != null)
        {
            otherPlayerID = _info.RankID;
            otherName = _info.RankName;
            if (checkData != null)
            {
                checkData.SetActive(true);
            }
            if (grid != null)
            {
                grid.Reposition();
            }
        }
    }

    public void RefGuild(GuildMemberData _data, Vector3 _position)
    {
        HideBtn();
        gameObject.transform.localPosition = _position;
        otherPlayerID = _data.memberID;
        otherName = _data.memberName;
        if (kickGuild != null)
        {
            // Kicking needs the kickOut authority and is offered for any member except one holding
            // the CHAIRMAN position.
            kickGuild.SetActive(myInfo.Authority.kickOut != 0 &&
                _data.memberPosition != GuildMemPosition.CHAIRMAN);
        }
        if (dropMember != null)
        {
            // These three buttons depend only on the local player's authority flags, not on the
            // target's position.
            dropMember.SetActive(myInfo.Authority.member != 0);
        }
        if (giveChairman != null)
        {
            giveChairman.SetActive(myInfo.Authority.president != 0);
        }
        if (giveViceChairman != null)
        {
            giveViceChairman.SetActive(myInfo.Authority.vicepresident != 0);
        }
        if (impeachChairman != null)
        {
            // Impeaching is the reverse of kicking: it shows only when the target is the CHAIRMAN
            // and the local player has the accuse authority.
            impeachChairman.SetActive(myInfo.Authority.accuse != 0 &&
                _data.memberPosition == GuildMemPosition.CHAIRMAN);
        }
        if (checkData != null)
        {
            checkData.SetActive(true);
        }
        if (grid != null)
        {
            // Repositioning after the SetActive calls lets the grid layout follow the buttons that
            // were just switched on and off.
            grid.Reposition();
        }
    }

    public void RefChat(ulong _playerID, string _name, int _camp, Vector3 _position)
    {
        HideBtn();
        gameObject.transform.localPosition = _position;
        otherPlayerID = _playerID;
        otherName = _name;
        otherCampID = _camp;
        // Adding a friend is offered only when both players are in the same camp; the other three
        // chat buttons are offered whenever they exist.
        if (myCampId == otherCampID && addFriend != null)
        {
            addFriend.SetActive(true);
        }
        if (checkData != null)
        {
            checkData.SetActive(true);
        }
        if (chat != null)
        {
            chat.SetActive(true);
        }
        if (addBlackList != null)
        {
            addBlackList.SetActive(true);
        }
        if (grid != null)
        {
            grid.Reposition();
        }
    }

    /// <summary>
    /// Turns off every action button; each Ref method calls this first so that it can switch on
    /// only what its source allows.
    /// </summary>
    private void HideBtn()
    {
        if (checkData != null)
        {
            checkData.SetActive(false);
        }
        if (addFriend != null)
        {
            addFriend.SetActive(false);
        }
        if (chat != null)
        {
            chat.SetActive(false);
        }
        if (kickGuild != null)
        {
            kickGuild.SetActive(false);
        }
        if (dropMember != null)
        {
            dropMember.SetActive(false);
        }
        if (addBlackList != null)
        {
            addBlackList.SetActive(false);
        }
        if (giveViceChairman != null)
        {
            giveViceChairman.SetActive(false);
        }
        if (giveChairman != null)
        {
            giveChairman.SetActive(false);
        }
        if (impeachChairman != null)
        {
            impeachChairman.SetActive(false);
        }
    }
}
