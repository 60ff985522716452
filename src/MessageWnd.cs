/*
 * Shows the message manager's current floating tip and current confirm box, and opens the purchase
 * confirm panel when the manager asks for it. HandEvent ties Refresh to the manager's update
 * event, so each change there redraws both the tip and the box. A shown tip arms a ClearTip timer
 * that asks the manager to drop it after tipTime seconds. The Yes and No buttons answer the box
 * through the manager; the box is hidden here only when a later Refresh finds no current box.
 */
using UnityEngine;

/// <summary>
/// 消息界面(GUIType.MESSAGE)：飘字提示、确认消息框、商品购买确认框。常驻，显示MessageInstanceMng中的消息
/// </summary>
public class MessageWnd : GUIBase
{
    public UILabel tipLabel;
    public GameObject msgBox;
    public UILabel msgLabel;
    public GameObject yesBtn;
    public GameObject noBtn;
    public DealConfirmWnd dealConfirmWnd;

    /// <summary>
    /// 飘字显示的秒数
    /// </summary>
    protected const float tipTime = 2f;

    void Awake()
    {
        // Sits on the tip layer and does not close other windows when it opens.
        layer = GUIZLayer.TIP;
        mutualExclusion = false;
        if (yesBtn != null)
        {
            UIEventListener.Get(yesBtn).onClick = delegate { GameCenter.messageMng.AnswerMsgBox(true); };
        }
        if (noBtn != null)
        {
            UIEventListener.Get(noBtn).onClick = delegate { GameCenter.messageMng.AnswerMsgBox(false); };
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        if (dealConfirmWnd != null)
        {
            // The purchase panel starts hidden on each open; only OnOpenDealConfirm shows it.
            dealConfirmWnd.gameObject.SetActive(false);
        }
        Refresh();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.messageMng.OnMessageUpdate += Refresh;
            GameCenter.messageMng.OnOpenDealConfirm += OpenDealConfirm;
        }
        else
        {
            GameCenter.messageMng.OnMessageUpdate -= Refresh;
            GameCenter.messageMng.OnOpenDealConfirm -= OpenDealConfirm;
        }
    }

    protected void Refresh()
    {
        MessageInstanceMng.MessageInfo tip = GameCenter.messageMng.CurTip;
        if (tipLabel != null)
        {
            tipLabel.gameObject.SetActive(tip != null);
            tipLabel.text = tip != null ? tip.text : string.Empty;
        }
        // Cancelling first gives each new tip a full two seconds: a tip replaced after one second
        // stays two more, instead of being cleared one second later.
        CancelInvoke("ClearTip");
        if (tip != null)
        {
            Invoke("ClearTip", tipTime);
        }
        MessageInstanceMng.MessageInfo box = GameCenter.messageMng.CurMsgBox;
        if (msgBox != null)
        {
            msgBox.SetActive(box != null);
        }
        // While no box exists, the label keeps its old text, since it is written only when a box
        // is present.
        if (box != null && msgLabel != null)
        {
            msgLabel.text = box.text;
        }
    }

    protected void ClearTip()
    {
        GameCenter.messageMng.ClearTip();
    }

    protected void OpenDealConfirm(st.net.NetBase.store_cell_info _info, int _mallType)
    {
        if (dealConfirmWnd != null)
        {
            dealConfirmWnd.gameObject.SetActive(true);
            dealConfirmWnd.SetBuy(_info, _mallType);
        }
    }
}
