/*
 * Stores incoming chat per channel id and also copies each message into the All channel. Every
 * list is capped at MAX_CHAT_NUM, and each channel has its own unread count. Handlers registered
 * in Init feed AddChatInfo and then raise events for the UI; SelectChatType clears unread counts,
 * and the recent-history handler marks everything read. Voice messages from others are queued for
 * auto-play, and VoiceTest pops one at a time. CreateNew reuses the existing instance,
 * unregistering and clearing its history before registering again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// 聊天：按频道保存收到的消息与未读数，记住聊天界面选中的频道和私聊对象；
/// 语音只保存设置与录音状态（客户端没有录音和播放设备）
/// </summary>
public class ChatMng
{
    /// <summary>
    /// 每个频道最多保存的消息数（聊天界面有50个格子）
    /// </summary>
    protected const int MAX_CHAT_NUM = 50;

    /// <summary>
    /// Keyed by the ChatInfo.Type cast to int; each list holds messages oldest first.
    /// </summary>
    protected Dictionary<int, List<ChatInfo>> chatDic = new Dictionary<int, List<ChatInfo>>();
    /// <summary>
    /// Unread count per channel id; a missing key reads as zero.
    /// </summary>
    protected Dictionary<int, int> notReadDic = new Dictionary<int, int>();
    /// <summary>
    /// Per-channel auto-play switch; a channel with no entry counts as on.
    /// </summary>
    protected Dictionary<ChatInfo.Type, bool> voiceSelfPlayingDic = new Dictionary<ChatInfo.Type, bool>();

    /// <summary>
    /// 等待自动播放的语音
    /// </summary>
    protected Queue<ChatInfo> voiceQueue = new Queue<ChatInfo>();

    /// <summary>
    /// 正在录音的频道，没有录音时为None
    /// </summary>
    protected ChatInfo.Type recordingType = ChatInfo.Type.None;

    /// <summary>
    /// 查看/私聊的其他玩家
    /// </summary>
    public ulong otherPlayerID;
    public bool isOnLine;

    /// <summary>
    /// 聊天界面当前频道
    /// </summary>
    public ChatInfo.Type CurChatType = ChatInfo.Type.All;

    /// <summary>
    /// 聊天界面由其它功能（私聊）打开，打开时不再选第一个页签
    /// </summary>
    public bool IsSelectByAnotherFun = false;

    /// <summary>
    /// 私聊对象的名字
    /// </summary>
    public string privateChatName = string.Empty;

    /// <summary>
    /// 非WiFi下是否自动播放语音
    /// </summary>
    public bool IsAutoPlayVoice = true;

    public Action<ChatInfo> ChatInfoEvent;
    public Action ChatNumChangeEvent;
    public Action<int> SelectChatTypeEvent;
    public Action<string> PrivateChatEvent;
    public Action<ChatInfo> ShowOneWorldChatEvent;
    public Action VoiceTestEvent;

    /// <summary>
    /// On reuse, UnRegist removes the old handlers and empties history, queue and selection before
    /// Init registers again. The voice switches and IsAutoPlayVoice keep their values across this
    /// reset.
    /// </summary>
    public static ChatMng CreateNew()
    {
        if (GameCenter.chatMng == null)
        {
            ChatMng mng = new ChatMng();
            mng.Init();
            return mng;
        }
        GameCenter.chatMng.UnRegist();
        GameCenter.chatMng.Init();
        return GameCenter.chatMng;
    }

    protected void Init()
    {
        MsgHander.Regist(0xD208, S2C_GetChatInfo);
        MsgHander.Regist(0xF119, S2C_GetRecentChat);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD208, S2C_GetChatInfo);
        MsgHander.UnRegist(0xF119, S2C_GetRecentChat);
        chatDic.Clear();
        notReadDic.Clear();
        voiceQueue.Clear();
        recordingType = ChatInfo.Type.None;
        CurChatType = ChatInfo.Type.All;
        IsSelectByAnotherFun = false;
        privateChatName = string.Empty;
    }

    /// <summary>
    /// 频道的消息（不含黑名单玩家发的）
    /// </summary>
    public List<ChatInfo> GetInfoList(int _type)
    {
        List<ChatInfo> list = new List<ChatInfo>();
        List<ChatInfo> all;
        if (chatDic.TryGetValue(_type, out all))
        {
            for (int i = 0; i < all.Count; i++)
            {
                // Messages with senderID 0 skip the blacklist check. The filter runs on every
                // call, so blacklisting someone also hides their already-stored messages.
                if (all[i].senderID == 0 || !GameCenter.newMyFriendMng.CheckPlayerIsBalckListByID(all[i].senderID))
                    list.Add(all[i]);
            }
        }
        return list;
    }

    /// <summary>
    /// 频道的未读消息数
    /// </summary>
    public int GetChatNumIsNotRead(ChatInfo.Type _type)
    {
        int num;
        return notReadDic.TryGetValue((int)_type, out num) ? num : 0;
    }

    /// <summary>
    /// 主界面上的未读提示：全部频道的未读数，没有时为空
    /// </summary>
    public string ChatTip
    {
        get
        {
            int num = GetChatNumIsNotRead(ChatInfo.Type.All);
            if (num <= 0)
                return string.Empty;
            // For example, 150 unread shows as 99+ and 7 shows as 7.
            return num > 99 ? "99+" : num.ToString();
        }
    }

    /// <summary>
    /// 频道名；系统喇叭显示为系统频道
    /// </summary>
    public string ChatType(int _chatType, int _hornType)
    {
        // Horn messages of the system horn type are labelled with the System channel name;
        // everything else uses its own channel's enum name.
        if (_chatType == (int)ChatInfo.Type.Horn && _hornType == (int)ChatInfo.ChatHornType.SystemHorn)
            return ChatInfo.Type.System.ToString();
        return ((ChatInfo.Type)_chatType).ToString();
    }

    /// <summary>
    /// 选择频道：该频道的消息记为已读
    /// </summary>
    public void SelectChatType(int _type)
    {
        CurChatType = (ChatInfo.Type)_type;
        notReadDic[_type] = 0;
        // Selecting All wipes every channel's unread count, not only that of All.
        if (_type == (int)ChatInfo.Type.All)
            notReadDic.Clear();
        if (SelectChatTypeEvent != null)
            SelectChatTypeEvent(_type);
        if (ChatNumChangeEvent != null)
            ChatNumChangeEvent();
    }

    /// <summary>
    /// 从其它界面（查看玩家、好友）打开聊天并选择频道，私聊时记下对象
    /// </summary>
    public void SelectChatTypeByAnotherFun(ChatInfo.Type _type, string _name)
    {
        // Setting this flag before opening the window lets the chat window keep the preset channel
        // instead of jumping to its first tab.
        IsSelectByAnotherFun = true;
        privateChatName = _name;
        CurChatType = _type;
        GameCenter.uIMng.SwitchToUI(GUIType.CHAT);
        if (PrivateChatEvent != null)
            PrivateChatEvent(_name);
    }

    /// <summary>
    /// 聊天界面关闭
    /// </summary>
    public void InitCloseWnd()
    {
        IsSelectByAnotherFun = false;
    }

    public void InitChatType()
    {
        CurChatType = ChatInfo.Type.All;
    }

    #region 语音
    public bool GetChatTypeVoiceSelfPlaying(ChatInfo.Type _type)
    {
        bool play;
        // Defaults to true, so voice auto-play is on for channels never configured.
        return voiceSelfPlayingDic.TryGetValue(_type, out play) ? play : true;
    }

    public void SetChatTypeVoiceSelfPlaying(ChatInfo.Type _type, bool _play)
    {
        voiceSelfPlayingDic[_type] = _play;
    }

    /// <summary>
    /// 按下开始录音，松开结束；没有录音设备，所以松开时没有语音可发
    /// </summary>
    public void VoiceRecord(bool _isPress, ChatInfo.Type _type, string _name)
    {
        // The press only remembers the channel. The release logs and resets, since there is no
        // recording to send; a release with nothing recording does nothing.
        if (_isPress)
        {
            recordingType = _type;
        }
        else if (recordingType != ChatInfo.Type.None)
        {
            Debug.Log("ChatMng: no voice recorder, nothing recorded for " + _type);
            recordingType = ChatInfo.Type.None;
        }
    }

    /// <summary>
    /// 中断录音（切换场景、断线时）
    /// </summary>
    public void SuddenlyStopRecordVoice()
    {
        recordingType = ChatInfo.Type.None;
    }

    /// <summary>
    /// 播放队列中的下一条语音；还有语音时再次通知界面
    /// </summary>
    public void VoiceTest()
    {
        if (voiceQueue.Count == 0)
            return;
        ChatInfo info = voiceQueue.Dequeue();
        Debug.Log("ChatMng: voice " + info.VoiceUrlPath + " from " + info.SenderName);
        // The event fires again only while messages remain, so the UI calls back once per queued
        // message until the queue drains.
        if (voiceQueue.Count > 0 && VoiceTestEvent != null)
            VoiceTestEvent();
    }
    #endregion

    /// <summary>
    /// 消息加入它的频道与“全部”频道，并计未读
    /// </summary>
    protected void AddChatInfo(ChatInfo _info)
    {
        // A World message, for instance, lands in both the World list and the All list, and each
        // list counts its own unread.
        AddToList(_info.chatTypeID, _info);
        if (_info.chatTypeID != (int)ChatInfo.Type.All)
            AddToList((int)ChatInfo.Type.All, _info);
    }

    protected void AddToList(int _type, ChatInfo _info)
    {
        List<ChatInfo> list;
        if (!chatDic.TryGetValue(_type, out list))
        {
            list = new List<ChatInfo>();
            chatDic[_type] = list;
        }
        list.Add(_info);
        // The 51st message pushes out the oldest, keeping each list at 50 at most.
        if (list.Count > MAX_CHAT_NUM)
            list.RemoveAt(0);
        // The player's own messages are stored but never counted as unread.
        if (!_info.IsSelfContent)
            notReadDic[_type] = GetChatNumIsNotRead((ChatInfo.Type)_type) + 1;
    }

    #region S2C
    protected void S2C_GetChatInfo(Pt _pt)
    {
        pt_chat_d208 pt = _pt as pt_chat_d208;
        if (pt == null) return;
        // Blacklisted senders are dropped before storage; a pid of 0 skips the check.
        if (pt.pid != 0 && GameCenter.newMyFriendMng.CheckPlayerIsBalckListByID(pt.pid)) return;
        ChatInfo info = new ChatInfo(pt);
        AddChatInfo(info);
        // Auto-play needs four things: a voice message, sent by someone else, with that channel's
        // switch on and the global switch on.
        if (info.isContinVoice && !info.IsSelfContent && GetChatTypeVoiceSelfPlaying((ChatInfo.Type)info.chatTypeID) && IsAutoPlayVoice)
        {
            voiceQueue.Enqueue(info);
            // Only a message entering an empty queue starts playback; later ones wait until
            // VoiceTest reaches them.
            if (voiceQueue.Count == 1 && VoiceTestEvent != null)
                VoiceTestEvent();
        }
        if (info.chatTypeID == (int)ChatInfo.Type.World && ShowOneWorldChatEvent != null)
            ShowOneWorldChatEvent(info);
        if (ChatInfoEvent != null)
            ChatInfoEvent(info);
        if (ChatNumChangeEvent != null)
            ChatNumChangeEvent();
    }

    /// <summary>
    /// 登录后的最近聊天记录，已读
    /// </summary>
    protected void S2C_GetRecentChat(Pt _pt)
    {
        pt_recent_chat_f119 pt = _pt as pt_recent_chat_f119;
        if (pt == null) return;
        for (int i = 0; i < pt.msgs.Count; i++)
        {
            AddChatInfo(new ChatInfo(pt.msgs[i]));
        }
        // History is added like live messages and then all unread counts are wiped, so old
        // messages never show as unread.
        notReadDic.Clear();
        // The event is raised with a null info here, so listeners must treat null as a full
        // refresh.
        if (ChatInfoEvent != null && pt.msgs.Count > 0)
            ChatInfoEvent(null);
        if (ChatNumChangeEvent != null)
            ChatNumChangeEvent();
    }
    #endregion

    /// <summary>
    /// 发送聊天：频道、内容、私聊对象的名字（非私聊时不用）；服务端把 pt_chat_d208 发给频道里的玩家（也发回给自己）
    /// </summary>
    public void C2S_SendChat(ChatInfo.Type _type, string _content, string _name)
    {
        pt_chat_d208 msg = new pt_chat_d208();
        msg.chanle = (uint)_type;
        // Only private chat carries a receiver name; other channels send an empty string.
        msg.rec_name = _type == ChatInfo.Type.Private ? _name : string.Empty;
        msg.content.Add(_content);
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 请求最近的聊天记录
    /// </summary>
    public void C2S_GetChattingRecords()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 17010 });
    }
}
