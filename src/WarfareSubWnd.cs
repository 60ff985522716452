/*
 * Warfare sub-window of the open-service activity. On open, and on either of the manager's warfare
 * update events, Refresh feeds entry i of openWarfareInfoList into preset item i of prefab.
 * RefTimes runs the shared activity countdown and hides its label when time is up.
 */
using System.Collections.Generic;
using UnityEngine;

public class WarfareSubWnd : SubWnd {

    public UIGrid grid;

    public UITimer timerLab;

    /// <summary>
    /// Maps a list index to the preset item already filled for it; the entries are the prefab array
    /// items themselves, not clones.
    /// </summary>
    private Dictionary<int, OpenServiceItemUI> allItems = new Dictionary<int, OpenServiceItemUI>();

    public OpenServiceItemUI[] prefab = new OpenServiceItemUI[3];

    private void Awake()
    {

    }
    protected override void OnOpen()
    {
        base.OnOpen();

        Refresh();

        RefTimes();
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
            GameCenter.openServiceMng.OnOpenWarfareUpdate += Refresh;
            GameCenter.openServiceMng.OnReceiveOpenWarfareUpdate += Refresh;
        }
        else
        {
            GameCenter.openServiceMng.OnOpenWarfareUpdate -= Refresh;
            GameCenter.openServiceMng.OnReceiveOpenWarfareUpdate -= Refresh;
        }
    }

    void RefTimes()
    {
        if (timerLab != null)
        {
            timerLab.gameObject.SetActive(true);
            if (GameCenter.openServiceMng.OpenServiceTimes > 0)
            {
                timerLab.StartIntervalTimer(GameCenter.openServiceMng.OpenServiceTimes);
                // On timeout only the countdown label is hidden; the items stay visible.
                timerLab.onTimeOut = (x) =>
                {
                    timerLab.gameObject.SetActive(false);
                };
            }
            else
            {
                // No remaining time, so the label is hidden without starting a countdown.
                timerLab.gameObject.SetActive(false);
            }
        }
    }

    void Refresh()
    {
        List<OpenServiceWarfareInfo> _list = GameCenter.openServiceMng.openWarfareInfoList;
        for (int i = 0; i < _list.Count; i++)
        {
            if (!allItems.ContainsKey(i))
            {
                // Only indices that have a preset item are shown; with three presets, a fourth
                // entry is skipped.
                if (i < prefab.Length && prefab[i] != null)
                {
                    prefab[i].WarfareSetData(_list[i]);
                    allItems.Add(i, prefab[i]);
                }
                
            }
            else
            {
                // Later refreshes refill the stored item and make sure it is active.
                allItems[i].WarfareSetData(_list[i]);
                allItems[i].gameObject.SetActive(true);
            }
        }
        
        if (grid != null)
        {
            grid.Reposition();
        }
    }
}
