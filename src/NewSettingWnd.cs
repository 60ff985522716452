/*
 * Settings window on the normal layer with three tabs, for function settings, mail and message
 * box, each switching to its sub-window. TogChange picks the sub-window from whichever tab toggle
 * is on. Opening the window binds the tabs and simulates a tap on the first one. The message-box
 * tab also fetches a login notice over HTTP and passes it to loginNoticeMng, and a red point shows
 * while mainPlayerMng reports one for email.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NewSettingWnd:GUIBase
{
    public UIButton CloseBtn;
    public GameObject RedPoint;
    public UIToggle[] ToggleCollection = new UIToggle[3];
	
    void Awake()
    {
        layer = GUIZLayer.NORMALWINDOW;
        mutualExclusion = true;

        if (CloseBtn != null)
        {
            UIEventListener.Get(CloseBtn.gameObject).onClick = CloseSettingWnd; 
        }
    }
    protected override void OnOpen()
    {
        base.OnOpen();
        SetPoint();
        if(ToggleCollection.Length > 0)
        {
            for(int i = 0; i < ToggleCollection.Length; i++)
            {
                // onClick is assigned, not added, so reopening does not stack handlers.
                UIEventListener.Get(ToggleCollection[i].gameObject).onClick = SwicthToSubWnd;
                UIEventListener.Get(ToggleCollection[i].gameObject).parameter = i;
            } 
        }

        if (ToggleCollection.Length > 0)
        {
            // SendMessage calls OnClick on every component of the first tab's object as a tap
            // would, which runs the SwicthToSubWnd listener set above.
            ToggleCollection[0].gameObject.SendMessage("OnClick", ToggleCollection[0].gameObject, SendMessageOptions.DontRequireReceiver);
        }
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
            GameCenter.mainPlayerMng.UpdateRedPointFun += SetPoint;
        }
        else
        {
            GameCenter.mainPlayerMng.UpdateRedPointFun -= SetPoint;
        }
    }

    private void SetPoint()
    {
        RedPoint.SetActive( GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Email));  
    }

    protected override void InitSubWndState()
    {
        base.InitSubWndState();
		// Turns on the tab for curSubGUIType, then TogChange opens that sub-window. Any other type
		// leaves the tabs as they are.
		switch (curSubGUIType)
		{
		case SubGUIType.FUNCTIONSET:
			if (ToggleCollection[0].gameObject != null)
			{
				ToggleCollection[0].value = true;
			}
			break;
		case SubGUIType.MAIL:
			if (ToggleCollection[1].gameObject != null)
			{
				ToggleCollection[1].value = true;
			}
			break;
		case SubGUIType.MSGBOX:
			if (ToggleCollection[2].gameObject != null)
			{
				ToggleCollection[2].value = true;
			}
			break;
		default:
			break;
		}
        TogChange();
    }

    private void SwicthToSubWnd(GameObject obj)
    {
        TogChange();
    }

    protected void TogChange()
    {
        // The first tab found on, in the order FUNCTIONSET, MAIL, MSGBOX, wins. If none is on, no
        // sub-window is switched.
        if (ToggleCollection[0].value)
        {
            SwitchToSubWnd(SubGUIType.FUNCTIONSET);
        }
        else if (ToggleCollection[1].value)
        {
            SwitchToSubWnd(SubGUIType.MAIL);
        }
        else if (ToggleCollection[2].value)
        {
            SwitchToSubWnd(SubGUIType.MSGBOX);
            OpenNotice();
        }
    }

    private void CloseSettingWnd(GameObject obj)
    {
        TryClose();
    }

    private void OpenNotice()
    {
        StartCoroutine ("LoginNotice");
    }

    IEnumerator LoginNotice()
    {
        // Ticks are 100-nanosecond units, so dividing by 10000 gives local time in milliseconds.
        // The same value goes into the signed string and the Time parameter.
        long noticeDateTime = DateTime.Now.Ticks / 10000;
        string sourceId = "209";
        if (GameCenter.instance.isPlatform)
        {
            sourceId = LynSdkManager.Instance.GetSourceId();
        }
        // The Sign parameter is the MD5 hex of the game ID, source ID, time and game key,
        // concatenated in this order.
        string noticeSignMD5 = (Game.GameID + "&SourceID=" + sourceId + "&Time=" + noticeDateTime + Game.GameKey);
        string noticeWwwText = string.Empty;

        noticeWwwText = string.Format(("https://" + Game.USER_CENTER_ADDRESS + "/rpc/handle?Act=GetAnment&SourceID={0}&" + Game.GameID + "&Time={1}&Sign={2}"), sourceId, noticeDateTime, StrToMD5(noticeSignMD5));

        WWW www = new WWW(noticeWwwText);

        yield return www;

        LitJson.JsonData json = new LitJson.JsonData();

        // The response is parsed before the checks. state is read only when the text contains
        // "state": 1 passes the data string on, while -1 and -2 are only logged.
        json = LitJson.JsonMapper.ToObject(www.text);

        if (www.isDone && www.text.Contains("state"))
        {
            int state = (int)json["state"];
            if (state == 1)
            {
                string loginNotice = (string)json["data"];
				if (GameCenter.loginNoticeMng != null)
				{
					GameCenter.loginNoticeMng.OpenLoginNotice(loginNotice);
				}
            }
            else if (state == -1)
            {
                Utils.DebugLog("参数错误");
            }
            else if (state == -2)
            {
                Utils.DebugLog("暂无数据");
            }
        }

    }

    protected string StrToMD5(string _str)
    {
        // Trims the input, hashes its bytes in the system default encoding and writes each of the
        // 16 hash bytes as two lowercase hex digits, giving 32 characters.
        byte[] buffer1 = System.Text.Encoding.Default.GetBytes(_str.Trim());
        System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
        byte[] buffer2 = md5.ComputeHash(buffer1);
        string str = string.Empty;
        for (int i = 0; i < buffer2.Length; i++)
        {
            str += buffer2[i].ToString("x2");
        }
        return str.ToLower();
    }
}
