/*
 * Shows the diamond privilege activity: a description, a date range and one pooled
 * PrerogativeDiamondItem per entry. On open it requests data and draws the cached info;
 * OnPrerogativeDiamondEvent, bound in HandEvent, triggers later redraws. Each row receives
 * OpenBuypanel as its preview callback, and that callback opens the shared buy panel with the
 * row's items and multiplier.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

public class PrerogativeDiamondSubWnd : SubWnd
{
    public UILabel activeDes;
    public UILabel activeTime;
    public UIGrid point;
    public UIScrollView scorll;
    public PrerogativeDiamondItem singlePrefab;
    public PrerogativeDiamondBuyPanel buyPanel;

    protected PrerogativeDiamondInfo curinfo;
    protected List<PrerogativeDiamondItem> list = new List<PrerogativeDiamondItem>();

    protected override void OnOpen()
    {
        base.OnOpen();
        GameCenter.goblinTreasureMng.C2S_RequestPrerogativeDiamondData();
        Refresh();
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
            GameCenter.goblinTreasureMng.OnPrerogativeDiamondEvent += Refresh;
        }
        else
        {
            GameCenter.goblinTreasureMng.OnPrerogativeDiamondEvent -= Refresh;
        }
    }

    private void Refresh()
    {
        curinfo = GameCenter.goblinTreasureMng.GetCurPrerogativeDiamondInfo;
        // If there is no info yet, nothing is drawn and the previous labels and rows stay as they
        // were.
        if (curinfo == null)
        {
            return;
        }
        if (activeDes != null)
        {
            activeDes.text = curinfo.DesLab;
        }
        if (activeTime != null)
        {
            activeTime.text = curinfo.StartTime + "~" + curinfo.EndTime;
        }
        if (point != null)
        {
            // Hides all pooled rows before showing as many as there are entries.
            for (int i = 0; i < list.Count; i++)
            {
                list[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < curinfo.PrerogativeDiamondDataList.Count; i++)
            {
                if (list.Count <= i)
                {
                    PrerogativeDiamondItem go = singlePrefab.CreateNew(point.transform);
                    list.Add(go);
                }

                list[i].gameObject.SetActive(true);
                list[i].SetData(curinfo.PrerogativeDiamondDataList[i], OpenBuypanel);
            }

            point.Reposition();
        }
        if (scorll != null)
        {
            // Resets the scroll view to the same fixed drag position on every refresh.
            scorll.SetDragAmount(0, 0.01f, false);
        }
    }

    private void OpenBuypanel(List<item_list> _itemList, int _multi)
    {
        if (buyPanel != null)
        {
            // All rows share one panel, so each preview overwrites the contents of the last one.
            buyPanel.gameObject.SetActive(true);
            buyPanel.SetData(_itemList, _multi);
        }
    }
}
