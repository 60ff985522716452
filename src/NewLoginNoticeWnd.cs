/*
 * Login notice sub-window that subscribes to loginNoticeMng while bound and shows each received
 * notice in contentLabel.
 */
using System;
using UnityEngine;

public class NewLoginNoticeWnd : SubWnd
{
    public UILabel contentLabel;

    void Awake()
    {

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

    public void ShowNotice(string notice)
    {
        if (contentLabel != null)
        {
            contentLabel.text = string.Empty;
            // Turns each literal backslash-n pair in the notice into a real line break; the label
            // is cleared first.
            contentLabel.text = notice.Replace("\\n", "\n");
        }
    }
}
