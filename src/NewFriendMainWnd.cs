/*
 * Runs the main friends window. Two toggles switch between the friend and blacklist sub windows,
 * and the choice sets both the relation type the add box uses and the action sent with delete
 * requests. Sub windows report the selected entry through events, which is stored in playerId and
 * friendData and cleared on every tab switch, so chat and delete act only on an entry picked on
 * the current tab. While bound, manager events refresh the coin count and the request red point.
 */
using System;
using UnityEngine;

//好友主界面
public class NewFriendMainWnd : GUIBase
{
    /// <summary>
    /// Set in SetCheckChange; AddFriend acts only when this is FRIEND.
    /// </summary>
    protected MyRelationType curRelationType;
    public GameObject closeBtn;
    public FriendsSubWnd friendsSubWnd;
    public BlackListSubWnd blackListSubWnd;
    public RecommendWnd RecommendTips;
    public RequestFriendWnd RequestFriendTips;
    public UILabel friendCoin;
    public UIInput addInput;
    public UIButton addBtn;
    public GameObject FirendVlaue;

    public UIButton fastAddBtn;
    public UIButton requestfriendBtn;
    public UISprite requestRedpoint;

    public GameObject chatBtn;
    public GameObject delBtn;

    /// <summary>
    /// Index 0 is the friends tab and index 1 the blacklist tab; null slots are skipped when clicks
    /// are wired.
    /// </summary>
    public UIToggle[] toggles = new UIToggle[2] { null,null};

    /// <summary>
    /// Zero means no entry is selected; DeleteFriend checks this before asking for confirmation.
    /// </summary>
    protected ulong playerId = 0;
    protected FriendsData friendData = null;

    /// <summary>
    /// Sent with the delete request, so the same delete button removes a friend or a blacklist
    /// entry depending on the tab.
    /// </summary>
    protected MyFriendActionType action = MyFriendActionType.AskForDelFriend;

    private void Awake()
    {

        this.layer = GUIZLayer.TOPWINDOW;
        this.mutualExclusion = true;
        this.InitSubGUIType = SubGUIType.FRIENDS;

        for (int i = 0; i < toggles.Length; i++)
        {
            if (toggles[i] != null)
            {
                UIEventListener.Get(toggles[i].gameObject).onClick = new UIEventListener.VoidDelegate(SetCurOpenWnd);
            }
        }

        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = new UIEventListener.VoidDelegate(CloseWnd);
        }
        if (addBtn != null)
        {
            UIEventListener.Get(addBtn.gameObject).onClick = new UIEventListener.VoidDelegate(AddFriend);
        }
        if (fastAddBtn != null)
        {
            UIEventListener.Get(fastAddBtn.gameObject).onClick = new UIEventListener.VoidDelegate(FastAdd);
        }

        if (requestfriendBtn != null)
        {
            UIEventListener.Get(requestfriendBtn.gameObject).onClick = new UIEventListener.VoidDelegate(OnClickRequestFriend);
        }

        if (chatBtn != null)
        {
            UIEventListener.Get(chatBtn.gameObject).onClick = new UIEventListener.VoidDelegate(OnClickChat);
        }
        if (delBtn != null)
        {
            UIEventListener.Get(delBtn.gameObject).onClick = new UIEventListener.VoidDelegate(DeleteFriend);
        }
    }

    /// <summary>
    /// Fills the coin label and red point on open, before any manager event has fired.
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();

        Refresh();

        UpDateRequestRriendRed();
    }

    /// <summary>
    /// Hides the request and recommend panels so they are not showing the next time the window
    /// opens.
    /// </summary>
    protected override void OnClose()
    {
        base.OnClose();
        RequestFriendTips.gameObject.SetActive(false);
        RecommendTips.gameObject.SetActive(false);
    }


    /// <summary>
    /// Every += has a matching -= in the unbind branch. A new subscription needs both, or the
    /// closed window keeps receiving events.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.newMyFriendMng.OnMyFriendsInfoUpdate += Refresh;
            GameCenter.newMyFriendMng.OnBlackListInfoUpdate += Refresh;

            this.friendsSubWnd.OnFriendDataEvent += FriendData;
            this.blackListSubWnd.OnBlacklistDataEvent += BlacklistData;
            GameCenter.mainPlayerMng.UpdateRedPointFun += UpDateRequestRriendRed;



        }
        else
        {
            GameCenter.newMyFriendMng.OnMyFriendsInfoUpdate -= Refresh;
            GameCenter.newMyFriendMng.OnBlackListInfoUpdate -= Refresh;

            this.friendsSubWnd.OnFriendDataEvent -= FriendData;
            this.blackListSubWnd.OnBlacklistDataEvent -= BlacklistData;

            GameCenter.mainPlayerMng.UpdateRedPointFun -= UpDateRequestRriendRed;


        }
    }

    /// <summary>
    /// Ticks the toggle that matches the requested sub window. For any other type the toggles stay
    /// as they are, and SetCheckChange follows whichever one is on.
    /// </summary>
    protected override void InitSubWndState()
    {
        base.InitSubWndState();
        switch (curSubGUIType)
        {
            case SubGUIType.FRIENDS:
                if (toggles[0].gameObject != null)
                    toggles[0].value = true;
                break;
            case SubGUIType.BLACKLIST:
                if (toggles[1].gameObject != null)
                    toggles[1].value = true;
                break;
            default:

                break;
        }
        SetCheckChange();
    }

    void SetCurOpenWnd(GameObject obj)
    {
        SetCheckChange();
    }

    /// <summary>
    /// Clearing the selection first stops chat and delete from acting on an entry from the other
    /// tab. HideButton sets a baseline (quick add and friend value hidden, chat shown) that each
    /// branch then adjusts. With neither toggle on, only that baseline applies and no sub window is
    /// switched.
    /// </summary>
    void SetCheckChange()
    {
        HideButton();
        playerId = 0;
        friendData = null;
        if (toggles[0].value == true)
        {
            curRelationType = MyRelationType.FRIEND;
            action = MyFriendActionType.AskForDelFriend;
            if (requestfriendBtn != null)
            {
                requestfriendBtn.gameObject.SetActive(true);
            }
            if (fastAddBtn != null)
            {
                fastAddBtn.gameObject.SetActive(true);
            }
            if (addInput != null)
            {
                addInput.gameObject.SetActive(true);
            }
            if (addBtn != null)
            {
                addBtn.gameObject.SetActive(true);

            }
            if (FirendVlaue != null)
            {
                FirendVlaue.SetActive(true);
            }
            if (delBtn != null)
            {
                // The blacklist branch places the delete button 70 units lower, at y -71.
                delBtn.transform.localPosition = new Vector3(159f, -1f, 0f);
            }
            SwitchToSubWnd(SubGUIType.FRIENDS);
        }
        else if (toggles[1].value == true)
        {
            curRelationType = MyRelationType.BLACKLIST;
            action = MyFriendActionType.DelBlackListForId;
            if (requestfriendBtn != null)
            {
                requestfriendBtn.gameObject.SetActive(false);
            }
            if (fastAddBtn != null)
            {
                fastAddBtn.gameObject.SetActive(false);
            }
            if (chatBtn != null)
            {
                chatBtn.gameObject.SetActive(false);
            }
            if (addInput != null)
            {
                addInput.gameObject.SetActive(false);
            }
            if (addBtn != null)
            {
                addBtn.gameObject.SetActive(false);
            }
            if (FirendVlaue != null)
            {
                FirendVlaue.SetActive(false);
            }
            if (delBtn != null)
            {
                delBtn.transform.localPosition = new Vector3(159f, -71f, 0f);
            }
            SwitchToSubWnd(SubGUIType.BLACKLIST);
        }
    }

    void HideButton()
    {
        if (fastAddBtn != null)
        {
            fastAddBtn.gameObject.SetActive(false);
        }

        if (FirendVlaue != null)
        {
            FirendVlaue.SetActive(false);
        }
        if (chatBtn != null)
        {
            chatBtn.gameObject.SetActive(true);
        }
    }

    void CloseWnd(GameObject _go)
    {
        TryClose();
    }

    /// <summary>
    /// Shows the request sub window, then asks the server for pending friend requests.
    /// </summary>
    void OnClickRequestFriend(GameObject _go)
    {
        SwitchToSubWnd(SubGUIType.REQUESTFRIEND);
        GameCenter.newMyFriendMng.C2S_RequestFriends(MyFriendActionType.RequsetAddFriend);
    }

    void  AddFriend(GameObject _go)
    {

        if (addInput != null)
        {

            // Only FRIEND is handled; on the blacklist tab the click does nothing.
            MyRelationType action = curRelationType;
            switch (action){
                case MyRelationType.FRIEND:
                    string name = addInput.value;
                    // Checks run in order. A full list of 50 gives message 80, and a name that is
                    // already a friend gives message 41 with the name. The player's own name is
                    // cleared silently, and an empty name gives message 545. Anything else is sent
                    // as a search and the box is cleared.
                    if (GameCenter.newMyFriendMng.myFriendsList.Count < 50)
                    {
                        if (GameCenter.newMyFriendMng.CheckPlayerIsMyFriends(name))
                        {
                            GameCenter.messageMng.AddClientMsg(41, name);

                            addInput.value = string.Empty;
                        }
                        else
                        {
                            if (name == GameCenter.mainPlayerMng.MainPlayerInfo.Name)
                            {
                                addInput.value = string.Empty;
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(name))
                                {
                                    GameCenter.newMyFriendMng.C2S_RequestAddSearch(name);
                                    addInput.value = string.Empty;
                                }
                                else
                                {
                                    GameCenter.messageMng.AddClientMsg(545);
                                }
                            }

                        }
                    }
                    else
                    {
                        GameCenter.messageMng.AddClientMsg(80);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Shows the recommend sub window and asks the server for recommended players.
    /// </summary>
    void FastAdd(GameObject _go)
    {
        SwitchToSubWnd(SubGUIType.RECOMMENDFRIEND);
        GameCenter.newMyFriendMng.C2S_RequestFriends(MyFriendActionType.AskForRecommend);
    }

    void OnClickChat(GameObject _go)
    {
        // With nothing selected the player gets message 548. With a selection, an online friend
        // opens private chat only if chat is unlocked, and an offline friend gives 87. A locked
        // chat adds 549, so an offline friend with chat locked shows both 87 and 549.
        if (friendData != null)
        {
            if (friendData.friendsState && GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.NewChat))
            {
                GameCenter.chatMng.SelectChatTypeByAnotherFun(ChatInfo.Type.Private, friendData.friendsName);
            }
            else if (!friendData.friendsState)
            {
                GameCenter.messageMng.AddClientMsg(87);
            }

            if (!GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.NewChat))
            {
                GameCenter.messageMng.AddClientMsg(549);
            }
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(548);
        }
    }

    void DeleteFriend(GameObject _go)
    {
       
            // The confirm callback reads playerId and action when the prompt is accepted, not when
            // it opens; the cancel callback does nothing.
            if (playerId == 0)
            {
                GameCenter.messageMng.AddClientMsg(535);
                return;
            }
            GameCenter.messageMng.AddClientMsg(57, delegate(object[] LO)
            {
                GameCenter.newMyFriendMng.C2S_RequestDelFriend(playerId, action);
            }, delegate(object[] LO)
            {

            });
    }

    void FriendData(FriendsData _friendData)
    {
        friendData = _friendData;
        playerId = _friendData.friendsID;
    }

    /// <summary>
    /// Only playerId changes; friendData keeps its earlier value, which the tab switch has already
    /// cleared.
    /// </summary>
    void BlacklistData(BlacklistData blacklistData)
    {
        playerId = blacklistData.blackListID;

    }
    /// <summary>
    /// Bound to both the friend and the blacklist update events, but only the coin count is
    /// redrawn.
    /// </summary>
    void Refresh()
    {
        if (friendCoin != null)
        {
            friendCoin.text = GameCenter.newMyFriendMng.canTakeCoinTime.ToString();
        }
    }

    /// <summary>
    /// Shows the point whenever the player has a Friend red point.
    /// </summary>
    void UpDateRequestRriendRed()
    {
        requestRedpoint.gameObject.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Friend));

    }

    /// <summary>
    /// Parameterless overload that returns to the friends sub window.
    /// </summary>
    public void SwitchToSubWnd()
    {
        SwitchToSubWnd(SubGUIType.FRIENDS);
    }


 
}
