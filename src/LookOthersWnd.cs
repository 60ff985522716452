/*
 * Profile popup for another player. It fills the icon, name, class, level and VIP text from the
 * preview manager's current player and offers add-friend, private chat, blacklist and full-profile
 * buttons. The buttons act on the chat manager's otherPlayerID and are grayed according to the
 * friend manager's friend and blacklist checks. Awake asks the server for friend and blacklist
 * data, and RefreshAll runs again whenever preview, friend or blacklist data arrives, so the gray
 * states follow the replies.
 */
using UnityEngine;

public class LookOthersWnd : GUIBase
{
    
	public UISprite Icon;
	public UILabel Name;
    public UILabel occupationLable;
    public UILabel vipLevelLab;
    public UILabel lvLable;
    public GameObject addFriends;
    public GameObject chatPrivatelyBtn;
    public GameObject lookInfoBtn;
    public GameObject blackListBtn;
    public GameObject closeBtn;
    /// <summary>
    /// Last profile read from the preview manager; it is null until preview data exists.
    /// </summary>
    protected PlayerBaseInfo actorInfo;

    public UISpriteEx addFriendBg;
    public UISpriteEx chatPrivatelyBg;
    public UISpriteEx blackListBg;


    void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;

        // Requests both lists on creation, so the later update events can drive RefreshAll.
        GameCenter.newMyFriendMng.C2S_RequestFriends(MyFriendActionType.AskFriendsScene);
        GameCenter.newMyFriendMng.C2S_RequestFriends(MyFriendActionType.AskForBalckListData);

        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = CloseWnd;
        }
        if (addFriends != null)
        {
            UIEventListener.Get(addFriends.gameObject).onClick = openAddFriends;
        }
        if (chatPrivatelyBtn != null)
        {
            UIEventListener.Get(chatPrivatelyBtn.gameObject).onClick = openChatPrivately;
        }
        if (blackListBtn != null)
        {
            UIEventListener.Get(blackListBtn.gameObject).onClick = openBlackList;
        }
        if (lookInfoBtn != null)
        {
            UIEventListener.Get(lookInfoBtn.gameObject).onClick = LookPlayerInfo;
        }
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            // All three sources feed the same refresh, so the reply that arrives last leaves the
            // view up to date.
            GameCenter.previewManager.OnGotCurAskOpcInfo += RefreshAll;
            GameCenter.newMyFriendMng.OnMyFriendsInfoUpdate += RefreshAll;
            GameCenter.newMyFriendMng.OnBlackListInfoUpdate += RefreshAll;
        }
        else
        {
            GameCenter.previewManager.OnGotCurAskOpcInfo -= RefreshAll;
            GameCenter.newMyFriendMng.OnMyFriendsInfoUpdate -= RefreshAll;
            GameCenter.newMyFriendMng.OnBlackListInfoUpdate -= RefreshAll;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    private void RefreshAll()
    {
        // The profile fields are skipped when no preview is available, but the button states below
        // are still set.
        actorInfo = GameCenter.previewManager.CurAskPlayerInfo;
        if (actorInfo != null)
        {
            if (Icon != null)
            {
                Icon.spriteName = ConfigMng.Instance.GetPlayerHeadIconRef(actorInfo.HeadIconId).iconName;
            }

            if (Name != null)
            {
                Name.text = actorInfo.Name;
            }
            if(occupationLable!=null)
            {
                // The class name is filled only when a config exists for actorInfo.Prof.
                PlayerConfig _conf = ConfigMng.Instance.GetPlayerConfig(actorInfo.Prof);
                if(_conf!=null)
                {
                    occupationLable.text = _conf.name;
                }
            }
            if (lvLable != null)
            {
                lvLable.text = actorInfo.Level.ToString();
            }
            if (vipLevelLab != null)
            {
                vipLevelLab.text = "Vip" + actorInfo.VipLev;
            }
        }


        // The gray states match the click checks: adding needs a non-friend who is online, private
        // chat needs an online friend, and blacklisting needs a player who is not already
        // blacklisted.
        if (!GameCenter.newMyFriendMng.CheckPlayerIsMyFriendsByID(GameCenter.chatMng.otherPlayerID) && GameCenter.chatMng.isOnLine)
        {
            addFriendBg.IsGray =UISpriteEx .ColorGray .normal ;
        }
        else
        {
            addFriendBg.IsGray = UISpriteEx.ColorGray.Gray;
        }
        if (GameCenter.newMyFriendMng.CheckPlayerIsMyFriendsByID(GameCenter.chatMng.otherPlayerID) && GameCenter.chatMng.isOnLine)
        {
            chatPrivatelyBg.IsGray = UISpriteEx.ColorGray.normal;
        }
        else
        {
            chatPrivatelyBg.IsGray = UISpriteEx.ColorGray.Gray;
        }
        if (!GameCenter.newMyFriendMng.CheckPlayerIsBalckListByID(GameCenter.chatMng.otherPlayerID))
        {
            blackListBg.IsGray = UISpriteEx.ColorGray.normal;
        }
        else
        {
            blackListBg.IsGray = UISpriteEx.ColorGray.Gray;
        }
    }

    private void openAddFriends(GameObject _go)
    {
        // Same condition that leaves the button ungrayed; otherwise message 68 is shown.
        if (!GameCenter.newMyFriendMng.CheckPlayerIsMyFriendsByID(GameCenter.chatMng.otherPlayerID) && GameCenter.chatMng.isOnLine)
        {
            // The friend list is capped at 50 entries; at the cap, message 80 is shown.
            if (GameCenter.newMyFriendMng.myFriendsList.Count < 50)
            {
				// Adding a blacklisted player goes through message 534 with two callbacks: the
				// first sends the add request and shows 520, and the second does nothing.
				if(GameCenter.newMyFriendMng.CheckPlayerIsBalckListByID(GameCenter.chatMng.otherPlayerID))
				{
                    
					GameCenter.messageMng.AddClientMsg(534,
						(_params)=>{
						GameCenter.newMyFriendMng.C2S_RequestAddFriend(GameCenter.chatMng.otherPlayerID);
						GameCenter.messageMng.AddClientMsg(520);
					}, 
					(_params)=>{
					} );
					
				}else
				{
					GameCenter.newMyFriendMng.C2S_RequestAddFriend(GameCenter.chatMng.otherPlayerID);
					GameCenter.messageMng.AddClientMsg(520);
				}
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(80);
            }
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(68);
        }
    }

    private void LookPlayerInfo(GameObject _go)
    {
        // Opens the preview window before requesting the data it will show, then hides this popup.
        GameCenter.uIMng.GenGUI(GUIType.PREVIEWOTHERS, true);
        //发送一个去服务器拿具体数据
        GameCenter.previewManager.C2S_AskOPCPreview(GameCenter.chatMng.otherPlayerID);
        GameCenter.uIMng.HideGUI(GUIType.LOOKOTHERS);
    }

    private void openBlackList(GameObject _go)
    {//发送添加黑名单

        // An already blacklisted player gets message 530. A non-friend is blacklisted at once. A
        // friend goes through message 533, whose first callback sends the request.
        if (!GameCenter.newMyFriendMng.CheckPlayerIsBalckListByID(GameCenter.chatMng.otherPlayerID))
        {
            if (!GameCenter.newMyFriendMng.CheckPlayerIsMyFriendsByID(GameCenter.chatMng.otherPlayerID))
            {
                GameCenter.newMyFriendMng.C2S_AddBlackListForId(GameCenter.chatMng.otherPlayerID);
                GameCenter.messageMng.AddClientMsg(522);
            }
            else
            {
                 
                GameCenter.messageMng.AddClientMsg(533, 
					(_params)=>{
                    GameCenter.newMyFriendMng.C2S_AddBlackListForId(GameCenter.chatMng.otherPlayerID);
                    GameCenter.messageMng.AddClientMsg(522);

                },
					(_params)=>{
                }
                    
                );
            }
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(530);
        }
    }

    private void openChatPrivately(GameObject _go)
    {
        // Private chat is allowed only with an online friend; otherwise message 532 is shown.
        if (GameCenter.newMyFriendMng.CheckPlayerIsMyFriendsByID(GameCenter.chatMng.otherPlayerID) && GameCenter.chatMng.isOnLine)
        {

            // Hides these four windows, the chat window among them, before the chat manager
            // switches to the private type using the friend's name looked up by ID.
            GameCenter.uIMng.HideGUI(GUIType.CHECKMENU );
            GameCenter.uIMng.HideGUI(GUIType.RANKING);
            GameCenter.uIMng.HideGUI(GUIType.GUILDMAIN);
            GameCenter.uIMng.HideGUI(GUIType.CHAT);
            GameCenter.chatMng.SelectChatTypeByAnotherFun(ChatInfo .Type.Private , GameCenter.newMyFriendMng .GetPlayerNameByID (GameCenter.chatMng.otherPlayerID));
      
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(532);
        }
    }

    private void CloseWnd(GameObject _go)
    {
        GameCenter.uIMng.HideGUI(GUIType.LOOKOTHERS);
    }
}
