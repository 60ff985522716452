/*
 * Shows the level ranking: the player's own rank or a no-rank marker, rows from openLevelInfoList
 * pushed through LevelSetData into fixed slots, and a countdown. OnOpen draws once, and the two
 * level update events bound in HandEvent redraw it.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelRankSubWnd : SubWnd {

    public UIGrid grid;

    public UITimer timerLab;

    public UILabel rankLab;

    public GameObject norankObj;

    /// <summary>
    /// Holds each slot once its index has received a row, so later refreshes update it in place.
    /// </summary>
    private Dictionary<int, OpenServiceItemUI> allItems = new Dictionary<int, OpenServiceItemUI>();
    /// <summary>
    /// Defaults to seven entries in code, though the serialized array can differ; the list shows at
    /// most prefab.Length rows.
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
                // Both the level update and the received-level update redraw through Refresh.
                GameCenter.openServiceMng.OnOpenLevelUpdate += Refresh;
                GameCenter.openServiceMng.OnReceiveOpenLevelUpdate += Refresh;
            }
            else
            {

                GameCenter.openServiceMng.OnOpenLevelUpdate -= Refresh;
                GameCenter.openServiceMng.OnReceiveOpenLevelUpdate -= Refresh;
            }
    }

    private void RefTimes()
    {
        if (timerLab != null)
        {
            timerLab.gameObject.SetActive(true);
            // A zero or negative remaining time hides the timer instead of starting it; on timeout
            // the timer hides itself.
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
        // A LevelMyRank of 0 means unranked, so norankObj is shown and rankLab hidden; any other
        // value is printed as it is.
        if (GameCenter.openServiceMng.LevelMyRank != 0)
        {
            if (rankLab != null)
            {
                rankLab.gameObject.SetActive(true);
                rankLab.text = GameCenter.openServiceMng.LevelMyRank.ToString();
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

        List<OpenServiceInfo> list = GameCenter.openServiceMng.openLevelInfoList;

        for(int i =0;i < list.Count ;i ++)
        {
            // Example: with 9 rows and 7 slots, rows 0 to 6 fill slots and rows 7 and 8 are not
            // shown.
            if (!allItems.ContainsKey(i))
            {
                if(i<prefab.Length)
                {
                    if (prefab[i] != null)
                    {
                       
                        prefab[i].LevelSetData(list[i]);
                        allItems.Add(i, prefab[i]);
                    }
                }
            }
            else
            {
               
                allItems[i].LevelSetData(list[i]);
                allItems[i].gameObject.SetActive(true);
            }
        }
        if (grid!= null)
        {
            grid.Reposition();
        }
    }
 
}
