/*
 * Chat window that shows the current channel's messages in a grid of 50 fixed slots, where message
 * i always sits in slot i but at most ten ChatContentUI objects exist at once. UpdateChatContent
 * fills that ten-item window at the end of the list and scrolls to the bottom.
 * ScrollManualUpdateItem runs every frame and moves one object at a time from the edge leaving the
 * view to the slot entering it. Chat manager events for new messages, channel changes, blacklist
 * changes and private chat trigger the rebuilds, and the tab toggles choose the channel through
 * the chat manager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChatWnd : GUIBase
{
    public UIToggle[] toggle;
    public ChatContentUI chatContentUI;
    public UIGrid chatContentUIParent;
    public UIScrollView view;
    public ChatInput chatInput;
    public GameObject closeBtn;

    protected List<ChatContentUI> chatUIList = new List<ChatContentUI>();
    private int maxChatNum = 10;
    public UIButton friendsBtn;
    /// <summary>
    /// Counter appended to the names of objects made by the parameterless InstantiateChatContentUI.
    /// </summary>
    private int i;
    /// <summary>
    /// Pool of at most maxShowChatNum content objects, reused across rebuilds by re-parenting them
    /// into slots.
    /// </summary>
    protected List<ChatContentUI> showChatContentUIList = new List<ChatContentUI>();

    public UIScrollView uiItemScrollView;
    /// <summary>
    /// Index of the first message that owns a content object; the window covers messages
    /// savedVisibleItemIdx through savedVisibleItemIdx + 9.
    /// </summary>
    private int savedVisibleItemIdx;
    /// <summary>
    /// Replaced in Awake by the scroll view's real starting height, which scroll offsets are
    /// measured from.
    /// </summary>
    private float scrollViewOriginPosY = -193f;
    private const int maxShowChatNum = 10;

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void OnClose()
    {
        base.OnClose();
        chatUIList.Clear();
        showChatContentUIList.Clear();
        GameCenter.chatMng.InitCloseWnd();
        GameCenter.chatMng.InitChatType();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        // The same four handlers are added on bind and removed on unbind, which keeps
        // subscriptions paired across open and close.
        if (_bind)
        {
            GameCenter.chatMng.ChatInfoEvent += ShowChatContent;
            GameCenter.chatMng.SelectChatTypeEvent += SelectChatType;
            GameCenter.newMyFriendMng.OnBlackListInfoUpdate += OnBlackListUpdate;
            GameCenter.chatMng.PrivateChatEvent += SelectPrivateChat;
        }
        else
        {
            GameCenter.chatMng.ChatInfoEvent -= ShowChatContent;
            GameCenter.chatMng.SelectChatTypeEvent -= SelectChatType;
            GameCenter.newMyFriendMng.OnBlackListInfoUpdate -= OnBlackListUpdate;
            GameCenter.chatMng.PrivateChatEvent -= SelectPrivateChat;
        }
    }

    #region 当用户更新黑名单的回调
    /// <summary>
    /// 当用户更新黑名单的回调
    /// 重新选择当前的聊天类型，刷新聊天界面的数据
    /// </summary>
    private void OnBlackListUpdate()
    {
        // Re-selecting the saved channel resets the scroll to the top and rebuilds the window from
        // the manager's current list for that channel.
        ChatInfo.Type savedinfoType = GameCenter.chatMng.CurChatType;
        SelectChatType((int)savedinfoType);
        SelectChatType((int)savedinfoType);
    }
    #endregion

    /// <summary>
    /// 显示信息
    /// </summary>
    /// <param name="_info"></param>
    private void ShowChatContent(ChatInfo _info)
    {
        ChatInfo.Type infoType = GameCenter.chatMng.CurChatType;
        List<ChatInfo> infoList = GameCenter.chatMng.GetInfoList((int)infoType);
        // Rebuild only when the window already reaches the newest messages, so a reader who has
        // scrolled up keeps their place. With 26 messages and savedVisibleItemIdx 15, 15 + 10 >=
        // 25 and the view jumps to the end; with savedVisibleItemIdx 5, 15 < 25 and nothing
        // changes.
        if (savedVisibleItemIdx + maxShowChatNum >= infoList.Count - 1)
        {
            UpdateChatContent((int)GameCenter.chatMng.CurChatType);
        }
    }

    /// <summary>
    /// 选择聊天类型
    /// </summary>
    /// <param name="_type"></param>
    private void SelectChatType(int _type)
    {
        // Resets to the top first; UpdateChatContent then scrolls to the bottom a frame later if
        // the content is taller than the view.
        view.SetDragAmount(0, 0, false);
        UpdateChatContent(_type);
    }

    IEnumerator SetDargAmountDelay()
    {
        // Waiting until the end of the frame lets the grid layout and slot activation apply before
        // shouldMoveVertically is read; only then does it jump to the bottom (drag amount 1).
        yield return new WaitForEndOfFrame();
        if (view.shouldMoveVertically)
        {
            view.SetDragAmount(0, 1, false);
        }
    }

    /// <summary>
    /// 刷新聊天面板
    /// </summary>
    /// <param name="_list"></param>
    protected void RefreshAllContentBeyondLimit(List<ChatInfo> _list)
    {
        // Shows each message in the matching chatUIList entry and stacks every entry after the
        // first under the one before it; entries past the list length are left as they are.
        for (int i = 0; i < chatUIList.Count; i++)
        {
            if (i >= _list.Count)
            {
                continue;
            }

            chatUIList[i].gameObject.SetActive(true);
            chatUIList[i].ShowContent(_list[i]);
            if (i > 0)
            {
                AddNewChatContentUI(i - 1);
            }
        }

    }

    private void Update()
    {
        ScrollManualUpdateItem();
    }

    private void ScrollManualUpdateItem()
    {
        // Turns the offset above the starting height into the first visible row: with cellHeight
        // 100 and the view 250 above its origin, the row is 2, and positions below the origin
        // count as row 0.
        var cellHeight = chatContentUIParent.cellHeight;
        float realPosY = uiItemScrollView.transform.localPosition.y;
        float sizeY = realPosY >= scrollViewOriginPosY ? realPosY - scrollViewOriginPosY : 0;
        int visibleItemIdx = (int)Mathf.Floor(sizeY / cellHeight);

        if (savedVisibleItemIdx == visibleItemIdx)
        {
            return;
        }
        // Moves only one row toward the target per frame, so a fast drag catches up over several
        // frames and each step moves a single object.
        visibleItemIdx = visibleItemIdx < savedVisibleItemIdx ? (savedVisibleItemIdx - 1) : (savedVisibleItemIdx + 1);

        List<ChatInfo> infoList = GameCenter.chatMng.GetInfoList((int)(GameCenter.chatMng.CurChatType));
        // Scrolling down, the row just below the window (saved + 10) takes the object from the top
        // slot (saved); scrolling up, the row just above (saved - 1) takes it from the bottom slot
        // (saved + 9). For saved 15 moving up, message 14 takes the object from slot 24.
        var infoIndex = visibleItemIdx > savedVisibleItemIdx ? (maxShowChatNum + savedVisibleItemIdx) : visibleItemIdx;
        var transformIndex = visibleItemIdx > savedVisibleItemIdx ? savedVisibleItemIdx : (maxShowChatNum + savedVisibleItemIdx - 1);
        // An out-of-range target leaves savedVisibleItemIdx unchanged, so the next frame tries the
        // same step again.
        if (infoIndex >= 0 && infoIndex < infoList.Count)
        {
            for (int i = 0; i < chatContentUIParent.transform.childCount; i++)
            {
                chatContentUIParent.GetChild(i).gameObject.SetActive(i < infoList.Count);
            }

            // The content object is the slot's first child; it is moved, reset to the new slot's
            // origin and refilled with that slot's message.
            var tempTransform = chatContentUIParent.GetChild(transformIndex).GetChild(0);
            tempTransform.parent = chatContentUIParent.GetChild(infoIndex).transform;
            tempTransform.localPosition = Vector3.zero;
            tempTransform.GetComponent<ChatContentUI>().ShowContent(infoList[infoIndex]);

            savedVisibleItemIdx = visibleItemIdx;
        }
    }

    /// <summary>
    /// Rebuilds the ten-item window at the end of the channel's list and schedules the scroll to
    /// the bottom.
    /// </summary>
    private void UpdateChatContent(int chatType)
    {
        List<ChatInfo> tempInfoList = GameCenter.chatMng.GetInfoList(chatType);
        if (tempInfoList.Count == 1)
        {
            view.SetDragAmount(0, 0, false);
        }

        // With fewer than ten messages every pooled object is destroyed and rebuilt below, so no
        // object from a longer channel stays in a slot that will not be refilled.
        if (maxShowChatNum > tempInfoList.Count)
        {
            for (int i = 0; i < showChatContentUIList.Count; i++)
            {
                DestroyImmediate(showChatContentUIList[i].gameObject);
            }
            showChatContentUIList.Clear();
        }

        int tempActorInfoCount = 0;
        for (int i = 0; i < tempInfoList.Count; i++)
        {
            // Keeps only the last maxShowChatNum messages: with 25 messages, i runs over 15..24
            // and fills slots 15..24.
            if (tempInfoList.Count - i > maxShowChatNum)
            {
                continue;
            }

            // A pooled object is reused by moving it into slot i; a new one is created only when
            // the pool runs out.
            if (tempActorInfoCount < showChatContentUIList.Count)
            {
                showChatContentUIList[tempActorInfoCount].ShowContent(tempInfoList[i]);
                showChatContentUIList[tempActorInfoCount].transform.parent = chatContentUIParent.GetChild(i).transform;
                showChatContentUIList[tempActorInfoCount].transform.localPosition = Vector3.zero;
            }
            else
            {
                ChatContentUI tempActorInfo = InstantiateChatContentUI(chatContentUIParent.GetChild(i).transform);
                tempActorInfo.ShowContent(tempInfoList[i]);
                showChatContentUIList.Add(tempActorInfo);
            }
            tempActorInfoCount++;
        }
        // Sets the scroll start to the first windowed message: 25 messages give 15, and 7 messages
        // give 0.
        savedVisibleItemIdx = maxShowChatNum >= tempInfoList.Count ? 0 : tempInfoList.Count - maxShowChatNum;
        for (int i = 0; i < chatContentUIParent.transform.childCount; i++)
        {
            chatContentUIParent.GetChild(i).gameObject.SetActive(i < tempInfoList.Count);
        }
        // Lays out the active slots before the delayed scroll reads the content size.
        chatContentUIParent.Reposition();
        StartCoroutine(SetDargAmountDelay());
    }

    /// <summary>
    /// Places entry newIndex below entry _index, with indices wrapping at maxChatNum. The new y is
    /// the previous y minus its content height and a 50-unit gap, so an entry at y 16 with height
    /// 40 puts the next one at -74. Index 0 gets a fixed position.
    /// </summary>
    private void AddNewChatContentUI(int _index)
    {
        int newIndex = _index + 1;
        if (newIndex == 0)
        {
            if (chatUIList[newIndex] != null)
            {
                chatUIList[newIndex].gameObject.transform.localPosition = new Vector3(1f, 16f, 1f);
            }
        }
        else if (newIndex > 0)
        {
            Vector3 positionV3 = chatUIList[(_index) % maxChatNum].transform.localPosition;
            float sizeY = chatUIList[(_index) % maxChatNum].chatContent.GetComponent<UIWidget>().localSize.y;
            chatUIList[(newIndex) % maxChatNum].gameObject.transform.localPosition = new Vector3(positionV3.x, positionV3.y - (sizeY + 50f), positionV3.z);
        }
    }

    IEnumerator SetDargPanelDelay()
    {
        yield return new WaitForFixedUpdate();
    }

    private void SelectPrivateChat(string _name)
    {
        // Turns on the third toggle, which SelectToggle maps to chat type 4.
        SelectToggleByPlayer(2);
    }

    void Awake()
    {
        scrollViewOriginPosY = uiItemScrollView.transform.localPosition.y;
        // Creates 50 empty cell-sized slots named by index; content objects are parented into them
        // so that message i sits at row i.
        for (int i = 0; i < 50; i++)
        {
            UIWidget widget = NGUITools.AddChild<UIWidget>(chatContentUIParent.gameObject);
            widget.SetRect(0, 0, chatContentUIParent.cellWidth, chatContentUIParent.cellHeight);
            widget.gameObject.name = i.ToString();
        }
        chatContentUIParent.Reposition();

        mutualExclusion = true;
        layer = GUIZLayer.TOPWINDOW;
        for (int i = 0; i < toggle.Length; i++)
        {
            if (toggle[i] == null)
            {
                continue;
            }
            // All toggles share one handler, which scans every toggle for the one that is on.
            EventDelegate.Set(toggle[i].onChange, SelectToggleIsTrue);
        }
        UIEventListener.Get(closeBtn.gameObject).onClick = closeBtnClick;

        if (friendsBtn != null)
        {
            UIEventListener.Get(friendsBtn.gameObject).onClick = openFriendsWnd;
        }

        // When another feature has already chosen the channel, the default first tab is not
        // forced.
        if (!GameCenter.chatMng.IsSelectByAnotherFun)
        {
            SelectToggleByPlayer(0);
        }
    }

    private void SelectToggleIsTrue()
    {
        // Each toggle that is on selects its channel, so if several are on, the last one in the
        // array wins.
        for (int i = 0; i < toggle.Length; i++)
        {
            if (toggle[i] == null)
            {
                continue;
            }
            if (toggle[i].value)
            {
                SelectToggle(i);
            }
        }
    }

    private void SelectToggleByPlayer(int _index)
    {
        if (toggle[_index] != null)
        {
            toggle[_index].value = true;//等于True时Nevent才会被调用.
        }
    }

    //按钮选择
    private void SelectToggle(int _index)
    {
        // Maps each tab index to a chat manager channel number; unknown indices fall back to the
        // first tab's number.
        switch (_index)
        {
            case 0:
                GameCenter.chatMng.SelectChatType(8);
                break;
            case 1:
                GameCenter.chatMng.SelectChatType(1);
                break;
            case 2:
                GameCenter.chatMng.SelectChatType(4);
                break;
            default:
                GameCenter.chatMng.SelectChatType(8);
                break;
        }
    }

    /// <summary>
    /// Clones the prefab into the given slot; reused objects are later reset to the slot origin by
    /// the rebuild and scroll code.
    /// </summary>
    protected ChatContentUI InstantiateChatContentUI(Transform parentTransform)
    {
        ChatContentUI tempChatContentUI = GameObject.Instantiate(chatContentUI) as ChatContentUI;
        tempChatContentUI.transform.parent = parentTransform;
        tempChatContentUI.transform.localScale = Vector3.one;
        tempChatContentUI.transform.localPosition = Vector3.one;
        tempChatContentUI.gameObject.SetActive(true);
        return tempChatContentUI;
    }

    /// <summary>
    /// 动态实例化一个聊天UI
    /// </summary>
    /// <returns></returns>
    protected ChatContentUI InstantiateChatContentUI()
    {
        // Returns null when there is no prefab; otherwise clones it under the grid itself and adds
        // the running counter to its name.
        if (chatContentUI != null)
        {
            i++;
            ChatContentUI tempChatContentUI = GameObject.Instantiate(chatContentUI) as ChatContentUI;
            Transform parentTransform = this.chatContentUIParent.gameObject.transform;
            tempChatContentUI.transform.parent = parentTransform;
            tempChatContentUI.transform.localScale = Vector3.one;
            tempChatContentUI.transform.localPosition = Vector3.one;
            tempChatContentUI.gameObject.name = tempChatContentUI.gameObject.name + i;
            tempChatContentUI.gameObject.SetActive(true);
            return tempChatContentUI;
        }
        return null;
    }

    private void HideAllChatContent()
    {
        for (int i = 0; i < chatUIList.Count; i++)
        {
            chatUIList[i].gameObject.SetActive(false);
        }
    }

    private void closeBtnClick(GameObject _go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
    }

    private void openFriendsWnd(GameObject _go)
    {
        // If the friend list is not unlocked yet, shows the unlock text from config instead of
        // opening the list.
        if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.FriendList))
        {
            GameCenter.uIMng.HideGUI(GUIType.CHAT);
            GameCenter.uIMng.SwitchToUI(GUIType.FRIEND, GUIType.NONE);
        }
        else
        {
            SysOpenRef _openRef = ConfigMng.Instance.GetSysOpenRef(FunctionType.FriendList);
            GameCenter.messageMng.AddClientMsg(_openRef.text, true);
        }

    }
}
