/*
 * Shows sailings the player can rob. The rob info is requested on open and again from the refresh
 * button, and each reply raises OnRobSailingInfoUpdate, which Refresh handles while HandEvent has
 * it bound. Refresh writes the remaining rob count, toggles the empty-state object and fills a
 * pool of rows cloned from singleRobItemsItem, reused across refreshes.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

public class WaterTravelRobWnd : SubWnd
{
    public UILabel restRobTimes;
    public UIGrid robItemsGrid;
    public WaterTravelItem singleRobItemsItem;
    public UIButton refreshBtn;
    public GameObject noSailing;

    protected List<WaterTravelItem> robItems = new List<WaterTravelItem>();
    private pt_sailing_plunder_info_f052 curInfo;

    void Awake() 
    {
        if (refreshBtn != null)
        {
            // The click sends a new request and shows the client message at once, before any reply
            // has arrived.
            UIEventListener.Get(refreshBtn.gameObject).onClick = delegate(GameObject go)
            {
                GameCenter.waterTravelMng.C2S_AskRobSailingInfo();
                GameCenter.messageMng.AddClientMsg(768);//刷新跳窗
            };
        }
    }

	protected override void OnOpen ()
	{
		base.OnOpen ();

        GameCenter.waterTravelMng.C2S_AskRobSailingInfo();
	}

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.waterTravelMng.OnRobSailingInfoUpdate += Refresh;
        }
        else
        {
            GameCenter.waterTravelMng.OnRobSailingInfoUpdate -= Refresh;
        }
    }

    private void Refresh()
    {
        curInfo = GameCenter.waterTravelMng.curRobSailingInfo;
        // A null info skips the whole update, keeping whatever the label and rows showed before.
        if (curInfo!= null)
        {
            restRobTimes.text = curInfo.plunder_time.ToString();

            noSailing.SetActive(curInfo.plunder_list.Count <= 0);

            for (int i = 0, imax = robItems.Count; i < imax; i++)
            {
                robItems[i].gameObject.SetActive(false);
            }
            // With an empty list, all rows stay hidden and the grid is not repositioned; only
            // noSailing shows.
            if (curInfo.plunder_list.Count > 0)
            {
                for (int i = 0, imax = curInfo.plunder_list.Count; i < imax; i++)
                {
                    if (robItems.Count <= i)
                    {
                        WaterTravelItem newItem = singleRobItemsItem.CreatNew(robItemsGrid.transform);
                        robItems.Add(newItem);
                    }

                    robItems[i].FillRobInfo(curInfo.plunder_list[i]);
                    robItems[i].gameObject.SetActive(true);
                }

                if (robItemsGrid != null)
                {
                    robItemsGrid.Reposition();
                }
            }
        }
    }
}
