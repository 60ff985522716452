/*
 * Lists the arena season rewards held in arenaMng. Each time the object is enabled, one pooled
 * SingleRankReward row is shown and filled per reward entry.
 */
using UnityEngine;
using System.Collections.Generic;



public class ArenaSeasonRewardsWnd : MonoBehaviour
{

    public UIGrid point;

    public SingleRankReward singleItem;

    protected List<SingleRankReward> itemColl = new List<SingleRankReward>();

    protected List<ArenaSeasonRewardsRef> listitem = new List<ArenaSeasonRewardsRef>();

    private void OnEnable()
    {
        listitem = GameCenter.arenaMng.arenaSeasonInfoList;
        // An empty list skips SetData, so rows from an earlier fill stay visible.
        if (listitem.Count > 0)
        { 
            SetData();
        }
    }

    private void SetData()
    {
        for (int i = 0; i < itemColl.Count; i++)
        {
            itemColl[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < listitem.Count; i++)
        {
            // Rows are created only when the pool is shorter than the list. Rows beyond the list
            // stay hidden.
            if (itemColl.Count <= i)
            {
                SingleRankReward ReWard =  singleItem.CreatNew(point.transform);
                itemColl.Add(ReWard);
            }
            itemColl[i].gameObject.SetActive(true);
            itemColl[i].SetData(listitem[i]);
        }

        if (point != null)
        {
            point.Reposition();
        }
    }

}
