/*
 * Shows the single-recharge activity: its time range, its description and one ChargeSingleItemUI
 * per SingleRechargeList entry. The window listens both to the manager's OnSingleChargeInfo and to
 * the current info's OnSingleRechargeDate while it is enabled. Refresh re-reads the manager's info
 * on each call and moves the second subscription over when the object changes.
 */
using UnityEngine;
using System.Collections.Generic;

public class FirstRechargeWnd : SubWnd
{
    public UILabel desLab;
    public UILabel activityTime;
    protected SingleRechargeInfo curSingleRechargeInfo;
	
	public ChargeSingleItemUI prefab;
    public UIGrid grid;


	/// <summary>
	/// Item views keyed by list index; a view is created the first time an index appears and is
	/// reused afterwards.
	/// </summary>
	private Dictionary<int, ChargeSingleItemUI> allItems = new Dictionary<int, ChargeSingleItemUI >();

    void Awake ()
	{
		// Captured in Awake; Refresh picks up the manager's current CurSingleRechargeInfo if it changes.
		curSingleRechargeInfo = GameCenter.rechargeRewardMng.CurSingleRechargeInfo;	
	}
	
    protected void OnEnable ()
	{
        GameCenter.rechargeRewardMng.OnSingleChargeInfo += Refresh;
        // With no info at Awake, nothing is shown until OnSingleChargeInfo fires.
        if (curSingleRechargeInfo != null)
        {
            curSingleRechargeInfo.OnSingleRechargeDate += Refresh;
            Refresh();
        }
	}
	
    protected void OnDisable()
	{
        GameCenter.rechargeRewardMng.OnSingleChargeInfo -= Refresh;
        if (curSingleRechargeInfo != null)
        {
            curSingleRechargeInfo.OnSingleRechargeDate -= Refresh;
        }
    }

    void Refresh ()
	{
        SingleRechargeInfo info = GameCenter.rechargeRewardMng.CurSingleRechargeInfo;
        // Moving the handler from the old info to the new one keeps exactly one subscription on
        // the live object, so later updates of the new info still reach Refresh.
        if (info != curSingleRechargeInfo)
        {
            if (curSingleRechargeInfo != null) curSingleRechargeInfo.OnSingleRechargeDate -= Refresh;
            curSingleRechargeInfo = info;
            if (curSingleRechargeInfo != null) curSingleRechargeInfo.OnSingleRechargeDate += Refresh;
        }
        if (curSingleRechargeInfo == null) return;
        RefreshList();
        SetPaneloffset();
	}

    void RefreshList()
    {
        // A HasStart of 0 leaves the labels and items as they were.
        if (curSingleRechargeInfo.HasStart != 0)
        {
            activityTime.text = curSingleRechargeInfo.StartTime + " ~ " + curSingleRechargeInfo.EndTime;
            desLab.text = curSingleRechargeInfo.DesLab;
            for (int i = 0; i < curSingleRechargeInfo.SingleRechargeList.Count; i++)
            {
                if (!allItems.ContainsKey(i))
                {
                    // CreateNew only instantiates the prefab, so SetData is still needed on the
                    // new view.
                    ChargeSingleItemUI wnd = CreateNew(curSingleRechargeInfo.SingleRechargeList[i], grid.transform);
                    wnd.SetData(curSingleRechargeInfo.SingleRechargeList[i]);
                    allItems.Add(i, wnd);
                }
                else
                {
                    allItems[i].SetData(curSingleRechargeInfo.SingleRechargeList[i]);
                    allItems[i].gameObject.SetActive(true);
                }
            }

            if (grid != null)
            {
                grid.Reposition();
            }
        }
    }

    void SetPaneloffset()
    {

    }

    /// <summary>
    /// Clones the prefab under _parent at zero local position and unit scale, and returns its
    /// ChargeSingleItemUI.
    /// </summary>
    public ChargeSingleItemUI CreateNew(st.net.NetBase.single_recharge_des _info, Transform _parent)
    {
        GameObject preObj = GameObject.Instantiate(prefab.gameObject) as GameObject;
        preObj.transform.parent = _parent;
        preObj.transform.localPosition = Vector3.zero;
        preObj.transform.localScale = Vector3.one;
        preObj.SetActive(true);
        return preObj.GetComponent<ChargeSingleItemUI>();
    }
}
