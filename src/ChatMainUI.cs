/*
 * Drives the main-screen chat entry: a button that opens the chat window once the NewChat function
 * is unlocked, a new-message tip, and a short-lived popup for a single world message. Awake reads
 * the popup duration from config and hides everything. OnEnable and OnDisable add and remove the
 * same six manager event handlers as a pair. ShowOneWorldChat records a start time that Update
 * compares against to hide the popup again.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChatMainUI : MonoBehaviour
{
    public CanDisButton chatBtn;

    public UIScrollView view;
    public UIGrid gride;
    public ChatContentUI[] chatContentUI;
    public UILabel newChatTip;

    public GameObject showChatGO;
    public UILabel showChatLabel;
    protected float startShowTimePoint;
    protected float showTime;

    protected List<ChatInfo> infoList;

    void Awake()
    {
        HideAllUI();
        if(chatBtn!=null)
        {
            // Pressing the button calls OpenChatWnd.
            UIEventListener.Get(chatBtn.gameObject).onClick = OpenChatWnd;
        }

        ParaConfigRef paraConfig = ConfigMng.Instance.GetParaRef(1039);
        // The popup duration comes from config parameter 1039, defaulting to 10 seconds when that
        // entry is missing.
        this.showTime = paraConfig != null ? paraConfig.val : 10;

        this.showChatGO.SetActive(false);
    }

    private void OpenChatWnd(GameObject _obj)
    {
        if(GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.NewChat))
        {
            // The chat window is hidden before switching to it. If NewChat is still locked, the
            // configured unlock text is shown instead.
            GameCenter.uIMng.HideGUI(GUIType.CHAT);
            GameCenter.uIMng.SwitchToUI(GUIType.CHAT);
        }
        else
        {
            SysOpenRef sysRef = ConfigMng.Instance.GetSysOpenRef(FunctionType.NewChat);
            if (sysRef != null)
                GameCenter.messageMng.AddClientMsg(sysRef.text, true);
        }
    }
    void OnEnable()
    {
        GameCenter.chatMng.ChatNumChangeEvent += JugeSetChatTip;
        GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += RefreshVoiceBtnAlongLv;
        GameCenter.chatMng.VoiceTestEvent += VoiceTestDelay;
        GameCenter.mainPlayerMng.UpdateOpenFun += SysOpenFunction;
        GameCenter.mainPlayerMng.UpdateNewOpenFun += SysFunOpen;
        GameCenter.chatMng.ShowOneWorldChatEvent += this.ShowOneWorldChat;
        // Refreshes the tip at once so it is correct before the next ChatNumChangeEvent arrives.
        JugeSetChatTip();
    }

    void OnDisable()
    {
        GameCenter.mainPlayerMng.UpdateOpenFun -= SysOpenFunction;
        GameCenter.mainPlayerMng.UpdateNewOpenFun -= SysFunOpen;
        GameCenter.chatMng.ChatNumChangeEvent -= JugeSetChatTip;
        GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= RefreshVoiceBtnAlongLv;
        GameCenter.chatMng.VoiceTestEvent -= VoiceTestDelay;
        GameCenter.chatMng.ShowOneWorldChatEvent -= this.ShowOneWorldChat;
    }

    protected void ShowOneWorldChat(ChatInfo chatInfo)
    {
        this.startShowTimePoint = Time.realtimeSinceStartup;
        this.showChatGO.SetActive(true);
        // Uses the raw chatContent rather than the ChatContent getter, so the popup shows the
        // sender in cyan and the channel-colored text without the ":" prefix.
        string content = "[ffffff][00eaff][" + chatInfo.SenderName + "][-]:" + chatInfo.ChatTypeColor((ChatInfo.Type)chatInfo.chatTypeID) + chatInfo.chatContent + "[-]";
        this.showChatLabel.text = content;
    }

    public void Update()
    {
        // realtimeSinceStartup ignores Time.timeScale, so the popup still closes after showTime
        // seconds while the game is paused.
        if(this.showChatGO.activeSelf && Time.realtimeSinceStartup - this.startShowTimePoint >= this.showTime)
        {
            this.showChatGO.SetActive(false);
        }
    }

    protected void SysFunOpen()
    {
        chatBtn.SetOpenState(GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.NewChat), string.Empty);
    }

    protected void SysOpenFunction(int ID)
    {
        // Maps the unlocked system ID to a function type through config, and enables the button
        // only for NewChat.
        FunctionType type = (FunctionType)ConfigMng.Instance.GetSysOpenRef(ID).sysId;

        switch (type)
        {
            case FunctionType.NewChat:
                chatBtn.SetOpenState(true, string.Empty);
                break;
        }
    }
    private void AddNewChatContentUI(int _index)
    {    
        // Places the next entry below entry _index, one label height plus 15 units lower. A label
        // 40 units tall at y = 0 puts the next entry at y = -55. _index + 1 must be a valid index.
        Vector3 currentPosition = chatContentUI[_index].transform.localPosition;
        float offset = chatContentUI[_index].chatContent.GetComponent<UIWidget>().localSize.y;
        chatContentUI[_index+1].gameObject.transform.localPosition = new Vector3(currentPosition.x,currentPosition.y-offset-15,currentPosition.z);
    }

    private void HideAllUI()
    {
        for(int i = 0; i < chatContentUI.Length; ++i)
        {
            chatContentUI[i].gameObject.SetActive(false);      
        }
    }

    protected void JugeSetChatTip()
    {
        string str = GameCenter.chatMng.ChatTip;
        newChatTip.text = str;
        // The tip label is shown only when the manager's tip text is non-empty.
        newChatTip.gameObject.SetActive(!string.Equals(str, string.Empty));
    }

    protected void RecordCampVoice( GameObject _obj, bool _isPress )
    {
        // Press and release are passed through as true and false, so recording follows the held
        // button for the Camp channel and, below, the Guild channel.
        GameCenter.chatMng.VoiceRecord(_isPress, ChatInfo.Type.Camp, string.Empty);
    }

    protected void RecordGuildVoice( GameObject _obj, bool _isPress )
    {
        GameCenter.chatMng.VoiceRecord(_isPress, ChatInfo.Type.Guild, string.Empty);
    }

    protected void RefreshVoiceBtnAlongLv(ActorBaseTag _tag, int _value, bool _bool )
    {
    }

    private void VoiceTestDelay()
    {
        // Invoke looks up VoiceTest by name and calls it 2 seconds later, so that method must keep
        // this exact name.
        Invoke("VoiceTest",2);
    }
    protected void VoiceTest()
    {
        GameCenter.chatMng.VoiceTest();
    }
}
