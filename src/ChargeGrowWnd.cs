/*
 * Growth-plan window. On opening, and whenever a grow-reward or recharge-success event fires, it
 * reloads chargeGrowInfo from the manager, hides every row, and refills rows of two rewards each,
 * reusing rows before creating new ones. The buy button sends a purchase request and then ignores
 * clicks for three seconds. Whether the plan's buy button or its active marker shows depends on
 * the manager's GrowSortHave.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 成长计划活动
/// </summary>
public class ChargeGrowWnd : GUIBase
{
    /// <summary> 购买按钮 </summary>
    public GameObject buyBtn;
    /// <summary> 关闭按钮 </summary>
    public GameObject closeBtn;
    /// <summary> 有活动状态 </summary>
    public GameObject hasActive;
    /// <summary> 父节点 </summary>
    public UIScrollView view;
    /// <summary> 父节点 </summary>
    public UIGrid grid;
    /// <summary> 成长计划子条目预设体 </summary>
    public ChargeGrowWndItemCollection prefab;
    /// <summary> 花费描述 </summary>
    public UILabel costDes;
    /// <summary> 需要VIP等级 </summary>
    public UILabel needVip;
    /// <summary> 成长计划信息 </summary>
    protected ChargeGrowInfo curInfo;
    private static MessageST.MessDel ath = null;
    /// <summary> 成长计划收集者 </summary>
    private List<ChargeGrowWndItemCollection> allItems = new List<ChargeGrowWndItemCollection>();

    private void Awake()
    {
        mutualExclusion = true;
        if (buyBtn != null)
        {
            UIEventListener.Get(buyBtn.gameObject).onClick = OnClickBuy;
        }
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = TryClose;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        this.curInfo = GameCenter.rechargeRewardMng.chargeGrowInfo;
        this.Refresh();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// Both events route to Refresh. Unbinding must remove the same method, or a closed window
    /// would keep refreshing.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.rechargeRewardMng.OnGrowRewardEvent += this.Refresh;
            GameCenter.rechargeMng.OnRechargeSuccEvent += this.Refresh;
        }
        else
        {
            GameCenter.rechargeRewardMng.OnGrowRewardEvent -= this.Refresh;
            GameCenter.rechargeMng.OnRechargeSuccEvent -= this.Refresh;
        }
    }

    /// <summary> 购买按钮点击回调 </summary>
    /// <param name="_obj"></param>
    private void OnClickBuy(GameObject _obj)
    {
        GameCenter.rechargeRewardMng.C2S_AskBuyGrowReward();
        ForbidContinueClick();
    }

    /// <summary>
    /// Disables the buy button's collider so repeated clicks can't send repeated purchase requests.
    /// It is re-enabled through Invoke by the method name "delay", so renaming that method stops
    /// the re-enable. Without a BoxCollider nothing is disabled and no timer starts.
    /// </summary>
    private void ForbidContinueClick()
    {
        BoxCollider collider = buyBtn.GetComponent<BoxCollider>();
        if (collider != null)
        {
            collider.enabled = false;
            Invoke("delay", 3.0f);
        }
    }

    private void delay()
    {
        BoxCollider collider = buyBtn.GetComponent<BoxCollider>();
        if (collider != null)
        {
            collider.enabled = true;
        }
    }
    /// <summary> 刷新 </summary>
    private void Refresh()
    {
        this.curInfo = GameCenter.rechargeRewardMng.chargeGrowInfo;
        // When the plan is not at its top level and every reward has been fetched, client message
        // 646 is queued. Its callback asks the server to refresh the growth rewards. This repeats
        // on every Refresh that finds the same state.
        if (!curInfo.isMostLev)
        {
            if (curInfo.isGetAllGrowReward)
            {
                GameCenter.messageMng.AddClientMsg(646,(object[] a) =>
                {
                    GameCenter.rechargeRewardMng.C2S_AskRefreshGrowReward();
                });
            }
        }
        // Hiding first keeps rows beyond the current reward count invisible. RefreshList
        // reactivates the rows it reuses.
        this.HideAll();
        this.RefreshList();
    }

    /// <summary> 刷新列表 </summary>
    private void RefreshList()
    {
        // A nonzero GrowSortHave hides the buy button and shows hasActive, and zero does the
        // reverse.
        if (GameCenter.rechargeRewardMng.GrowSortHave != 0)
        {
            if (buyBtn != null)
            {
                buyBtn.SetActive(false);
            }
            if (hasActive != null)
            {
                hasActive.SetActive(true);
            }
        }
        else
        {
            if (buyBtn != null)
            {
                buyBtn.SetActive(true);
            }
            if (hasActive != null)
            {
                hasActive.SetActive(false);
            }
        }
        if (costDes != null)
        {
            costDes.text = curInfo.costDes;
        }
        if (needVip != null)
        {
            needVip.text = curInfo.needVip.ToString();
        }

       

         int index = 0;
         // Rewards are paired two per row, so row index equals i / 2. For example, 5 rewards give
         // row 0 (0,1), row 1 (2,3) and row 2 (4,null). The null right side is hidden by the row.
         for (int i = 0; i < curInfo.growList.Count; i = i + 2)
         {
             if (allItems.Count <= index)
             {
                 if (prefab != null)
                 {
                     // New rows come from the collection's own CreateNew, which returns them
                     // already active.
                     ChargeGrowWndItemCollection item = prefab.CreateNew(grid.transform);
                     if (curInfo.growList.Count > i + 1)
                     {
                         item.SetData(curInfo.growList[i], curInfo.growList[i + 1]);
                     }
                     else
                     {
                         item.SetData(curInfo.growList[i], null);
                     }
                     allItems.Add(item);
                 }
                
             }
             else
             {
                 allItems[index].gameObject.SetActive(true);
                 if (curInfo.growList.Count > i + 1)
                 {
                     allItems[index].SetData(curInfo.growList[i], curInfo.growList[i + 1]);
                 }
                 else
                 {
                     allItems[index].SetData(curInfo.growList[i], null);
                 }
             }
             index++;
       
         }

         if (grid != null)
         {
             grid.Reposition();
         }
    }
    /// <summary> 全部隐藏 </summary>
    private void HideAll()
    {
        for (int i = 0; i < allItems.Count; i++)
        {
            allItems[i].gameObject.SetActive(false);
        }
    }

    /// <summary> 创建 </summary>
    /// <param name="_parent"> 父节点 </param>
    /// <returns></returns>
    public ChargeGrowWndItemCollection CreateNew(ChargeGrowInfo _info, Transform _parent)
    {
        ChargeGrowWndItemCollection item = GameObject.Instantiate(prefab) as ChargeGrowWndItemCollection;
        item.transform.parent = _parent;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        item.gameObject.SetActive(true);
        return item;
    }
}
