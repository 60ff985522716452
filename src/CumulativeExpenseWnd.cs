/*
 * Cumulative-spend subwindow. It takes the manager's RepeatBuyInfo and shows its description, time
 * range and top texture, with one ChargeBuyItemUI per entry in RepeatBuyList, keyed by index. It
 * refreshes on opening, on the manager's OnBuyChargeInfo event and on the info's own
 * OnRepeatBuyDate event.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 充值累计消费
/// </summary>
public class CumulativeExpenseWnd : SubWnd
{
    /// <summary> 充值累计消费预设 </summary>
    public ChargeBuyItemUI prefab;
    /// <summary> 活动时间 </summary>
    public UILabel activityTime;
    /// <summary> 每条条目的父节点 </summary>
    public UIGrid grid;
    /// <summary> 活动描述 </summary>
    public UILabel des;
    /// <summary> 活动顶部图片 </summary>
    public UITexture ui;


    protected RepeatBuyInfo curRepeatBuyInfo;
    
    private Dictionary<int, ChargeBuyItemUI> allItems = new Dictionary<int,ChargeBuyItemUI>();  
    
    private void Awake()
    {
        // The info is read when the window wakes (or on the first refresh if not yet available),
        // so the same object is used for both refreshes and event binding.
        this.curRepeatBuyInfo = GameCenter.rechargeRewardMng.CurRepeatBuyInfo;
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // Skipped when no info has been found yet. A later event then triggers the first Refresh.
        if (this.curRepeatBuyInfo != null)
        {
            Refresh();
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// The info event can only be bound when the info is known at bind time. If it is not, Refresh
    /// subscribes once it finds the info.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.rechargeRewardMng.OnBuyChargeInfo += this.Refresh;
            if (this.curRepeatBuyInfo != null)
            {
                this.curRepeatBuyInfo.OnRepeatBuyDate += Refresh;
            }
        }
        else
        {
            GameCenter.rechargeRewardMng.OnBuyChargeInfo -= this.Refresh;
            if (this.curRepeatBuyInfo != null)
            {
                this.curRepeatBuyInfo.OnRepeatBuyDate -= Refresh;
            }
        }
    }

	
	/// <summary>
	/// 刷新
	/// </summary>
	private void Refresh()
	{
		// When Awake found nothing, the info is fetched here and subscribed once. If it is still
		// null, nothing is drawn.
		if (this.curRepeatBuyInfo == null)
		{
			this.curRepeatBuyInfo = GameCenter.rechargeRewardMng.CurRepeatBuyInfo;
			if (this.curRepeatBuyInfo == null) return;
			this.curRepeatBuyInfo.OnRepeatBuyDate += Refresh;
		}
		this.RefreshList();
	}

    /// <summary> 刷新列表 </summary>
    private void RefreshList()
    {
        // A HasStart of 0 leaves every label and row as it was.
        if (this.curRepeatBuyInfo.HasStart != 0)
        {
            if (des != null)
            {
                des.text = this.curRepeatBuyInfo.ActivityDes;
            }
            if (activityTime != null)
            {
                activityTime.text = this.curRepeatBuyInfo.StartTime + " ~ " + this.curRepeatBuyInfo.EndTime;

            }


            if (ui != null)
            {
                // The top texture is loaded by the name GetActivePic from the texture resources.
                Texture texture = exResources.GetResource(ResourceType.TEXTURE, this.curRepeatBuyInfo.GetActivePic) as Texture;
                ui.mainTexture = texture;
            }
         
       
            // Rows are keyed by list index. Existing rows are refilled and reactivated, while new
            // rows are created under the grid and then filled.
            for (int i = 0; i < this.curRepeatBuyInfo.RepeatBuyList.Count; i++)
            {
                if (!allItems.ContainsKey(i))
                {
                    ChargeBuyItemUI chargeUI = CreateNew(this.curRepeatBuyInfo.RepeatBuyList[i], grid.transform);
                    chargeUI.SetData(this.curRepeatBuyInfo.RepeatBuyList[i], curRepeatBuyInfo);
                    allItems.Add(i, chargeUI);
                }
                else
                {
                    allItems[i].SetData(this.curRepeatBuyInfo.RepeatBuyList[i], this.curRepeatBuyInfo);
                    allItems[i].gameObject.SetActive(true);
                }
            }
            if (grid != null)
            {
                grid.Reposition();
            }
        }
    }

    /// <summary> 创建 </summary>
    /// <param name="_parent"> 父节点 </param>
    /// <returns></returns>
    public ChargeBuyItemUI CreateNew(st.net.NetBase.acc_cost_des _info, Transform _parent)
    {
        ChargeBuyItemUI item = GameObject.Instantiate(prefab) as ChargeBuyItemUI;
        item.transform.parent = _parent;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        item.gameObject.SetActive(true);
        return item;
    }
}
