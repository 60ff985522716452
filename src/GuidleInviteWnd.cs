/*
 * Shows the guild invitations held in GameCenter.guildMng.guildeInvitedDataList as one row per
 * invitation under a grid. Opening the window runs Refresh, which reuses or creates rows and then
 * adjusts the scroll view. While the window's events are bound, each UpdateInvitedDataEvent runs
 * Updata so the rows follow the list. Rows are kept in uiList and hidden, not destroyed, when the
 * list shrinks. The close button hides the window through the UI manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
public class GuidleInviteWnd : GUIBase
{

    #region 成员变量
    public UIGrid gride;
    public UIScrollView view;
    public GameObject close;

    /// <summary>
    /// Row i shows invitation i; rows are only added here, never removed, so hidden rows are reused
    /// when the list grows again.
    /// </summary>
    protected List<GuildeInviteSingleUI> uiList = new List<GuildeInviteSingleUI>();
    #endregion

    #region 方法
    #region 【unity相关】
    private void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.TOPWINDOW;
        UIEventListener.Get(close).onClick = CloseWnd;
    }

    private void OnEnable()
    {

    }
    private void OnDisable()
    {
    }
    #endregion

    private void Refresh()
    {
        // Existing rows in uiList are reused and new rows are only created for invitations past
        // the current row count; rows beyond the invitation count are hidden.
        List<GuildeInvitedData> uiData = GameCenter.guildMng.guildeInvitedDataList;
        for (int i = 0; i < uiData.Count; i++)
        {
            GuildeInviteSingleUI temp = i < uiList.Count ? uiList[i] : GuildeInviteSingleUI.CreatNew(gride.gameObject,i);
            Utils.DebugLog(temp+":"+uiData[i]);
            if (temp != null && uiData[i] != null)
            {
                temp.gameObject.SetActive(true);
                temp.Refresh(uiData[i]);
                if (i >= uiList.Count) uiList.Add(temp);
            }
        }
        for (int i = uiData.Count; i < uiList.Count; i++)
        {
            if (uiList[i] != null) uiList[i].gameObject.SetActive(false);
        }

        // The drag amount is set only when the content is tall enough to scroll vertically.
        if (view.shouldMoveVertically)
        {
            view.SetDragAmount(1f, 0f, false);
        }
    }

    private void Updata()
    {
        List<GuildeInvitedData> uiData = GameCenter.guildMng.guildeInvitedDataList;
        // Rows beyond the current invitation count are hidden rather than destroyed; new
        // invitations past the existing row count get a new row below.
        for (int i = 0; i < uiList.Count; i++)
        {
            if (uiList[i]!=null && i < uiData.Count && uiData[i] != null)
            {
                    uiList[i].Refresh(uiData[i]);
                
            }
            uiList[i].gameObject.SetActive((i < uiData.Count));
        }
        // Example: with 3 rows and 5 invitations, rows 0 to 2 are refreshed above and rows 3 and 4
        // are created here. A failed creation stops the loop, and since the loop starts at
        // uiList.Count, the next update tries that index again.
        for (int i = uiList.Count; i < uiData.Count; i++)
        {
            GuildeInviteSingleUI temp = GuildeInviteSingleUI.CreatNew(gride.gameObject,i);
            if (temp == null) break;
            temp.gameObject.SetActive(true);
            if (uiData[i] != null) temp.Refresh(uiData[i]);
            uiList.Add(temp);
        }
    }


    protected void CloseWnd(GameObject _obj)
    {
        GameCenter.uIMng.HideGUI(GUIType.GUILDEINVITED);
    }


    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// Binding subscribes Updata and unbinding removes it, so the two calls must be paired or
    /// Updata stays attached to the manager's event after the window is gone.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind )
        {
            GameCenter.guildMng.UpdateInvitedDataEvent += Updata ;
        }
        else
        {
            GameCenter.guildMng.UpdateInvitedDataEvent -= Updata;
        }

    }

    #endregion
}
