/*
 * Lists the sailing rank entries held by the water-travel manager. Unlike the other tabs it sends
 * no request: HandEvent renders the cached curSailingRank at once, then re-renders whenever
 * OnSailingRankInfoUpdate fires. Rows are pooled clones of singleRankItem, hidden together and
 * re-shown up to the entry count.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

public class WaterTravelRankWnd : SubWnd
{
    public UIGrid rankGrid;
    public WaterTravelItem singleRankItem;
    protected List<WaterTravelItem> rankItems = new List<WaterTravelItem>();

    void Awake() 
    {
 
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            Refresh();
            GameCenter.waterTravelMng.OnSailingRankInfoUpdate += Refresh;
        }
        else
        {
            GameCenter.waterTravelMng.OnSailingRankInfoUpdate -= Refresh;
        }
    }

    private void Refresh()
    {
        List<global_guild_ranklist> curInfos = GameCenter.waterTravelMng.curSailingRank;
        for (int i = 0, imax = rankItems.Count; i < imax; i++)
        {
            rankItems[i].gameObject.SetActive(false);
        }
        for (int i = 0, imax = curInfos.Count; i < imax; i++)
        {
            if (rankItems.Count <= i)
            {
                WaterTravelItem newItem = singleRankItem.CreatNew(rankGrid.transform);
                rankItems.Add(newItem);
            }

            rankItems[i].FillRankInfo(curInfos[i]);
            rankItems[i].gameObject.SetActive(true);
        }

        // Reposition runs even for an empty list, after the rows have changed state, so the grid
        // lays out the current set of rows.
        if (rankGrid != null)
        {
            rankGrid.Reposition();
        }
    }
}
