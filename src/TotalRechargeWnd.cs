/*
 * Lists the cumulative-recharge reward tiers in a grid inside a sub-window. It caches the
 * manager's RepeatRechargeInfo and redraws on open and whenever the manager or that info raises
 * its update event. Each redraw shows the activity period and picture, then feeds each tier to a
 * ChargeRepeatItemUI row. Rows are cloned from the prefab once per list position and reused on
 * later redraws.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

public class TotalRechargeWnd : SubWnd
{
    public ChargeRepeatItemUI prefab;
    public UILabel activityTime;                         //活动时间
    public UIGrid grid;
    public UITexture ui;
    protected RepeatRechargeInfo curRepeatRechargeInfo;
   
    /// <summary>
    /// Rows keyed by their position in RepeatRechargeList.
    /// </summary>
    Dictionary<int, ChargeRepeatItemUI> allItems = new Dictionary<int, ChargeRepeatItemUI>();

    void Awake()
    {
        // The info object is taken here and again on open; if it is null then, it is taken again on
        // refresh, and the window does not subscribe to its update event until the next open.
        curRepeatRechargeInfo = GameCenter.rechargeRewardMng.CurRepeatRechargeInfo;
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        curRepeatRechargeInfo = GameCenter.rechargeRewardMng.CurRepeatRechargeInfo;
        if (curRepeatRechargeInfo != null)
        {
            Refresh();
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
            GameCenter.rechargeRewardMng.OnRepeatChargeInfo += Refresh;
            if (curRepeatRechargeInfo != null)
            {
                curRepeatRechargeInfo.OnRepeatRechargeDate += Refresh;
            }
        }
        else
        {
            GameCenter.rechargeRewardMng.OnRepeatChargeInfo -= Refresh;
            if (curRepeatRechargeInfo != null)
            {
                curRepeatRechargeInfo.OnRepeatRechargeDate -= Refresh;
            }
        }
    }

    /// <summary>
    /// Clones the prefab under _parent with zero local position and unit scale, then activates it.
    /// The caller fills it with SetData.
    /// </summary>
    public ChargeRepeatItemUI CreateNew(acc_recharge_des _info,Transform _parent)
    {
        ChargeRepeatItemUI _item = GameObject.Instantiate(prefab) as ChargeRepeatItemUI;
        _item.transform.parent = _parent;
        _item.transform.localPosition = Vector3.zero;
        _item.transform.localScale = Vector3.one;
        _item.gameObject.SetActive(true);
        return _item;
    }

    void Refresh()
    {
        RefreshList();
    }

    void RefreshList()
    {
        if (curRepeatRechargeInfo == null)
        {
            curRepeatRechargeInfo = GameCenter.rechargeRewardMng.CurRepeatRechargeInfo;
            if (curRepeatRechargeInfo == null) return;
        }
        // Nothing is drawn while HasStart is 0, so earlier contents stay on screen.
        if (curRepeatRechargeInfo.HasStart != 0)
        {
            if (activityTime != null)
            {
                activityTime.text = curRepeatRechargeInfo.StartTime + " ~ " + curRepeatRechargeInfo.EndTime;
            }


            if (ui != null)
            {
                // The picture is loaded by the resource name from GetActivePic on every redraw.
                Texture texture = exResources.GetResource(ResourceType.TEXTURE, curRepeatRechargeInfo.GetActivePic) as Texture;
                ui.mainTexture = texture;
            }

            for (int i = 0; i < curRepeatRechargeInfo.RepeatRechargeList.Count; ++i)
            {
                if (!allItems.ContainsKey(i))
                {                   
                    ChargeRepeatItemUI item = CreateNew(curRepeatRechargeInfo.RepeatRechargeList[i], grid.transform);
                    // New rows are filled right after creation, while existing rows are refilled
                    // and re-activated.
                    item.SetData(curRepeatRechargeInfo.RepeatRechargeList[i], curRepeatRechargeInfo);
                    allItems.Add(i, item);
                }
                else
                {
                    allItems[i].SetData(curRepeatRechargeInfo.RepeatRechargeList[i], curRepeatRechargeInfo);
                    allItems[i].gameObject.SetActive(true);
                }
            }

            if (grid != null)
            {
                // A single reposition after all rows exist lays them out in list order.
                grid.Reposition();
            }

        }

    }
}
