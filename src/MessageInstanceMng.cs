/*
 * Turns message ids from the ErrorCodeConfig table, and direct text, into on-screen messages.
 * AddMessage sorts them by their callbacks. With neither a yes nor a no callback, the message
 * replaces the single current tip. Otherwise it is queued as a box, shown first-in first-out
 * through CurMsgBox until AnswerMsgBox removes it. Every change raises OnMessageUpdate so the
 * message view can redraw, and server errors on 0xD001 take the same path.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// 客户端消息：按消息表(ErrorCodeConfig)的编号取文字，显示在消息界面(GUIType.MESSAGE)上。
/// 带确认回调的是消息框（确认/取消），其余是飘字提示
/// </summary>
public class MessageInstanceMng
{
    /// <summary>
    /// 一条待显示的消息
    /// </summary>
    public class MessageInfo
    {
        public string text;
        public bool isTip;
        public MessageST.MessDel yes;
        public MessageST.MessDel no;
    }

    /// <summary>
    /// 等待确认的消息框，先到先显示
    /// </summary>
    protected List<MessageInfo> msgBoxList = new List<MessageInfo>();
    /// <summary>
    /// 最近的飘字提示
    /// </summary>
    protected MessageInfo curTip = null;

    /// <summary>
    /// 消息有变化（消息界面据此刷新）
    /// </summary>
    public Action OnMessageUpdate;
    /// <summary>
    /// 打开购买确认框（物品、商城类型）
    /// </summary>
    public Action<store_cell_info, int> OnOpenDealConfirm;

    public static MessageInstanceMng CreateNew()
    {
        MessageInstanceMng mng = new MessageInstanceMng();
        MsgHander.Regist(0xD001, mng.S2C_ErrorInfo);
        return mng;
    }

    /// <summary>
    /// 服务器拒绝请求：显示消息表中该编号的文字，参数是服务器给的数据
    /// </summary>
    protected void S2C_ErrorInfo(Pt _info)
    {
        pt_error_info_d001 pt = _info as pt_error_info_d001;
        if (pt == null)
        {
            return;
        }
        // Server parameters are copied in order, so msg[0] fills #0#.
        string[] words = new string[pt.msg.Count];
        for (int i = 0; i < pt.msg.Count; i++)
        {
            words[i] = pt.msg[i].data;
        }
        AddClientMsg(pt.error, words);
    }

    public MessageInfo CurMsgBox
    {
        get { return msgBoxList.Count > 0 ? msgBoxList[0] : null; }
    }

    public MessageInfo CurTip
    {
        get { return curTip; }
    }

    /// <summary>
    /// 消息表中该编号的文字，#0# #1# ... 换成参数
    /// </summary>
    public string GetMsgText(int _id, string[] _words)
    {
        ServerMSGRef msgRef = ConfigMng.Instance.GetServerMSGRef(_id);
        // A missing table row gives an empty string, which is still shown as a message.
        if (msgRef == null || msgRef.refData == null)
        {
            return string.Empty;
        }
        string text = msgRef.refData.messStr;
        if (_words != null)
        {
            for (int i = 0; i < _words.Length; i++)
            {
                // Each index is replaced everywhere it occurs; e.g. "Cost #0# #1#" with {"50",
                // "gold"} becomes "Cost 50 gold". A placeholder with no matching word stays as
                // written.
                text = text.Replace("#" + i + "#", _words[i]);
            }
        }
        return text;
    }

    public void AddClientMsg(int _id, params string[] _words)
    {
        AddMessage(GetMsgText(_id, _words), null, null);
    }

    public void AddClientMsg(int _id, MessageST.MessDel _yes, MessageST.MessDel _no = null)
    {
        // This overload fills no placeholders.
        AddMessage(GetMsgText(_id, null), _yes, _no);
    }

    public void AddClientMsg(int _id, string[] _words, MessageST.MessDel _yes, MessageST.MessDel _no = null)
    {
        AddMessage(GetMsgText(_id, _words), _yes, _no);
    }

    public void AddClientMsg(MessageST _msg)
    {
        AddMessage(GetMsgText(_msg.messID, _msg.words), null, null);
    }

    /// <summary>
    /// 获得物品提示：物品名（带品质色）与数量
    /// </summary>
    public void AddClientMsg(EquipmentInfo _info, int _id)
    {
        // #0# gets the item name prefixed by its quality colour, and #1# gets the stack count.
        AddMessage(GetMsgText(_id, new string[] { _info.ItemStrColor + _info.ItemName, _info.StackCurCount.ToString() }), null, null);
    }

    /// <summary>
    /// 直接给出文字：_isTip 为飘字，否则为只有确认的消息框
    /// </summary>
    public void AddClientMsg(string _text, bool _isTip = false)
    {
        if (_isTip)
        {
            AddMessage(_text, null, null);
        }
        else
        {
            // An empty yes callback makes this a box with confirm only, since a null one would
            // make it a tip.
            AddMessage(_text, delegate { }, null);
        }
    }

    protected void AddMessage(string _text, MessageST.MessDel _yes, MessageST.MessDel _no)
    {
        MessageInfo info = new MessageInfo();
        info.text = _text;
        info.yes = _yes;
        info.no = _no;
        // A box needs only one callback, so a message with only yes or only no is still queued.
        info.isTip = _yes == null && _no == null;
        if (info.isTip)
        {
            // A newer tip replaces the current one even if that one was not yet shown.
            curTip = info;
        }
        else
        {
            msgBoxList.Add(info);
        }
        Debug.Log("message: " + _text);
        if (OnMessageUpdate != null)
        {
            OnMessageUpdate();
        }
    }

    /// <summary>
    /// 飘字显示完毕
    /// </summary>
    public void ClearTip()
    {
        curTip = null;
        if (OnMessageUpdate != null)
        {
            OnMessageUpdate();
        }
    }

    /// <summary>
    /// 回答当前消息框：确认或取消，执行对应回调后显示下一条
    /// </summary>
    public void AnswerMsgBox(bool _yes)
    {
        if (msgBoxList.Count == 0)
        {
            return;
        }
        MessageInfo info = msgBoxList[0];
        // The box is removed before its callback runs, so a callback that adds a new box sees a
        // queue without the answered one.
        msgBoxList.RemoveAt(0);
        MessageST.MessDel answer = _yes ? info.yes : info.no;
        if (answer != null)
        {
            // The callback gets the box text as its only argument.
            answer(new object[] { info.text });
        }
        if (OnMessageUpdate != null)
        {
            OnMessageUpdate();
        }
    }

    /// <summary>
    /// 商品购买确认框
    /// </summary>
    public void OpenDealConfirmWnd(store_cell_info _info, int _mallType)
    {
        if (OnOpenDealConfirm != null)
        {
            OnOpenDealConfirm(_info, _mallType);
        }
    }

    /// <summary>
    /// 快速购买缺少的物品（钻石），购买成功后执行_onBought
    /// </summary>
    public void OpenQuickBuyUI(EquipmentInfo _info, Action _onBought)
    {
        // The handler is declared first so it can unsubscribe itself; it removes itself on the
        // first QuickBuySuccesEvent after this call.
        Action onSuccess = null;
        onSuccess = delegate
        {
            GameCenter.inventoryMng.QuickBuySuccesEvent -= onSuccess;
            if (_onBought != null)
            {
                _onBought();
            }
        };
        GameCenter.inventoryMng.QuickBuySuccesEvent += onSuccess;
        GameCenter.inventoryMng.C2S_AskQuickBuy(new List<EquipmentInfo> { _info });
    }
}
