/*
 * Shows the Gs ranking panel: the player's own rank or a no-rank marker, ranking rows from
 * GameCenter.openServiceMng.openGsInfoList, and a countdown from OpenServiceTimes. OnOpen draws
 * everything once. Refresh runs again whenever either update event bound in HandEvent fires. Each
 * row is pushed into its slot through GsSetData.
 */
using UnityEngine;
using System.Collections.Generic;

public class GsRankSubWnd : SubWnd {

    public UIGrid grid;

    public UITimer timerLab;

    public UILabel rankLab;

    public GameObject norankObj;

    /// <summary>
    /// Maps a list index to the slot already filled for it; slots are taken from prefab and reused,
    /// never instantiated here.
    /// </summary>
    private Dictionary<int, OpenServiceItemUI> allItems = new Dictionary<int, OpenServiceItemUI>();
    /// <summary>
    /// Row objects used directly, one per rank position; a list index with no entry here, or with a
    /// null entry, is not shown.
    /// </summary>
    public OpenServiceItemUI[] prefab = new OpenServiceItemUI[7];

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
        
            if(_bind)
            {
              
               // Both events drive the same Refresh, so either update redraws the whole panel.
               GameCenter.openServiceMng.OnOpenGsUpdate += Refresh;
               GameCenter.openServiceMng.OnReceivOpenGsUpdate += Refresh;
            }
            else
            {

                GameCenter.openServiceMng.OnOpenGsUpdate -= Refresh;
                GameCenter.openServiceMng.OnReceivOpenGsUpdate -= Refresh;
            }
    }

    private void RefTimes()
    {
        if (timerLab != null)
        {
            timerLab.gameObject.SetActive(true);
            // A remaining time of zero or less hides the timer instead of starting it.
            if (GameCenter.openServiceMng.OpenServiceTimes > 0)
            {
                timerLab.StartIntervalTimer(GameCenter.openServiceMng.OpenServiceTimes);
                timerLab.onTimeOut = (go) =>
                {
                    timerLab.gameObject.SetActive(false);
                };
            }
            else
            {
                timerLab.gameObject.SetActive(false);
            }
        }
    }

   
    private void Refresh()
    {
        // A rank of 0 means the player is unranked, so the number label is hidden and norankObj is
        // shown instead.
        if (GameCenter.openServiceMng.GsMyRank != 0)
        {
            if (rankLab != null)
            {
                rankLab.gameObject.SetActive(true);
                rankLab.text = GameCenter.openServiceMng.GsMyRank.ToString();
            }
            if (norankObj != null)
            {
                norankObj.SetActive(false);
            }
        }
        else
        {
            if (rankLab != null)
            {
                rankLab.gameObject.SetActive(false);
            }
            if (norankObj != null)
            {
                norankObj.SetActive(true);
            }
        }

        List<OpenServiceGsInfo> list = GameCenter.openServiceMng.openGsInfoList;

        for(int i =0;i < list.Count ;i ++)
        {
            if (!allItems.ContainsKey(i))
            {
                // Filled slots with no matching row in a later update are hidden after the
                // loop.
                if(i<prefab.Length)
                {
                    if (prefab[i] != null)
                    {
                       
                        prefab[i].GsSetData(list[i]);
                        allItems.Add(i, prefab[i]);
                    }
                }
            }
            else
            {
               
                // A slot filled earlier gets the new row and is reactivated, since the pass below
                // may have hidden it.
                allItems[i].GsSetData(list[i]);
                allItems[i].gameObject.SetActive(true);
            }
        }
        foreach (KeyValuePair<int, OpenServiceItemUI> item in allItems)
        {
            // Example: with 5 filled slots and a list of 3 rows, the slots at keys 3 and 4 are
            // hidden.
            if (item.Key >= list.Count && item.Value != null)
            {
                item.Value.gameObject.SetActive(false);
            }
        }
        if (grid!= null)
        {
            grid.Reposition();
        }
    }
 
}
