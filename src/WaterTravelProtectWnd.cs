/*
 * Displays the player's guard (protect) sailing info. OnOpen asks the water-travel manager for it,
 * and the reply arrives later through OnProtectSailingInfoUpdate, which HandEvent subscribes to
 * Refresh only while bound. Refresh copies the manager's curProtectSailingInfo into the
 * remaining-times label and into a pool of row items cloned from singleProtectItem. The rows are
 * reused across refreshes.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

public class WaterTravelProtectWnd : SubWnd
{
    public UILabel restProtectTimes;
    public UIGrid protectItemsGrid;
    public WaterTravelItem singleProtectItem;
    public GameObject noSailing;

    protected List<WaterTravelItem> protectItems = new List<WaterTravelItem>();
    private pt_sailing_guard_info_f053 curInfo;

    void Awake() 
    {

    }

	protected override void OnOpen ()
	{
		base.OnOpen ();

        GameCenter.waterTravelMng.C2S_AskProtectSailingInfo();
	}

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.waterTravelMng.OnProtectSailingInfoUpdate += Refresh;
        }
        else
        {
            GameCenter.waterTravelMng.OnProtectSailingInfoUpdate -= Refresh;
        }
    }

    private void Refresh()
    {
        curInfo = GameCenter.waterTravelMng.curProtectSailingInfo;
        if (curInfo!= null)
        {
            restProtectTimes.text = curInfo.guard_time.ToString();

            noSailing.SetActive(curInfo.guard_list.Count <= 0);

            // Hide every pooled row first so rows left over from a longer earlier list stay
            // hidden; for example, 5 rows followed by 3 entries leaves rows 3 and 4 off.
            for (int i = 0, imax = protectItems.Count; i < imax; i++)
            {
                protectItems[i].gameObject.SetActive(false);
            }
            if (curInfo.guard_list.Count > 0)
            {
                for (int i = 0, imax = curInfo.guard_list.Count; i < imax; i++)
                {
                    // The pool grows only when the index passes its size, so with 2 existing rows
                    // and 4 entries, two new rows are cloned and the first two are reused.
                    if (protectItems.Count <= i)
                    {
                        WaterTravelItem newItem = singleProtectItem.CreatNew(protectItemsGrid.transform);
                        protectItems.Add(newItem);
                    }

                    protectItems[i].FillProtectInfo(curInfo.guard_list[i]);
                    protectItems[i].gameObject.SetActive(true);
                }

                if (protectItemsGrid != null)
                {
                    protectItemsGrid.Reposition();
                }
            }
        }
    }
}
