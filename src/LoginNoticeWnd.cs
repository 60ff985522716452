/*
 * Shows login notice text pushed by the login notice manager in a window on the tip layer. It
 * listens to the manager's update event while bound and stops listening when unbound, and its
 * close button hides it through the UI manager.
 */
using UnityEngine;

public class LoginNoticeWnd : GUIBase
{
    public UILabel contentLabel;
    public UIButton closeBtn;

    private void Awake()
    {
        mutualExclusion = false;
        Layer = GUIZLayer.TIP;

        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = OnClickClose;
        }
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
        if (_bind)
        {
            GameCenter.loginNoticeMng.OnNoticeUpdateEvent += ShowNotice;
        }
        else
        {
            GameCenter.loginNoticeMng.OnNoticeUpdateEvent -= ShowNotice;
        }
    }

    public void OnClickClose(GameObject _go)
    {
        GameCenter.uIMng.HideGUI(GUIType.LOGINNOTICE);
    }

    public void ShowNotice(string notice)
    {
        // When no label is assigned, the notice is ignored.
        if (contentLabel != null)
        {
            contentLabel.text = string.Empty;
            // Turns literal backslash-n pairs into real line breaks, so "A\nB" sent as escaped
            // text shows as two lines.
            contentLabel.text = notice.Replace("\\n", "\n");
        }
    }
}
