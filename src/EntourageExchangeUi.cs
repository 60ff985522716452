/*
 * Lists the entourage pieces that can be exchanged, lets the player tick any of them or all at
 * once, keeps a running total of what the ticked ones yield, and sends the exchange request.
 * Refresh rebuilds the list when the component is enabled and whenever the manager raises its
 * exchange event. Each cell reports ticks back through RefreshCurInfo, while ClickChooseAll
 * recomputes the total from scratch. The total in allCanGetNum and the cell toggles must change
 * together, which is why Refresh resets both.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class EntourageExchangeUi : MonoBehaviour
{
    //兑换按钮
    public UIButton exchangeBtn;
    //计数
    public UILabel[] numLabColl = new UILabel[4] ;
    //用来排列的 grid
    public UIGrid grid;
    //没有可兑换的提示标签
    public UILabel unExchangeLab;
    //预设
    public EntourageExchangeItem singleExchangeItem;

    public UILabel canGetLab;
    //能够获取的总元宝数
    protected ulong allCanGetNum = 0;
    //全选按钮
    public UIToggle chooseAll;

    /// <summary>
    /// Pooled cells. Refresh only adds to this list, and surplus cells are hidden rather than
    /// removed.
    /// </summary>
    protected List<EntourageExchangeItem> items = new List<EntourageExchangeItem>();

    /// <summary>
    /// Reused buffer of the distinct NeedSoulId values gathered by ClickExchange.
    /// </summary>
    protected List<int> curChoose = new List<int>();

    void Awake()
    {
        if (exchangeBtn != null)
        {
            UIEventListener.Get(exchangeBtn.gameObject).onClick = ClickExchange;
        }

        if (chooseAll != null)
        {
            UIEventListener.Get(chooseAll.gameObject).onClick = ClickChooseAll;
        }
    }

    void OnEnable()
    {
        // Subscribed on enable and removed in OnDisable, so a disabled window does not rebuild on
        // exchange events.
        GameCenter.newentourageMng.OnEntourageExchangeEvent += Refresh;
        Refresh();
    }
    void OnDisable()
    {
        GameCenter.newentourageMng.OnEntourageExchangeEvent -= Refresh;
    }

    public void Refresh()
    {
        allCanGetNum = 0;
        chooseAll.value = false;
        List<NewEntourageInfo> entourageList = GameCenter.newentourageMng.GetEntouragePices();
        for(int i = 0; i < numLabColl.Length ; i++)
        {
            // Label i shows the exchange entry for i + 2, so four labels cover entries 2 to 5.
            numLabColl[i].text = ConfigMng.Instance.GetEntourageExchangeRef(i + 2, 1).num + "";
        }

        // Every pooled cell is hidden and unticked before the list is refilled, to match the total
        // that was just reset to zero.
        for (int i = 0, count = items.Count; i < count; i++)
        {
            items[i].gameObject.SetActive(false);
            items[i].GetComponent<UIToggle>().value = false;
        }

        for (int i = 0, count = entourageList.Count; i < count; i++)
        {
            // A cell is cloned only when the pool is shorter than the list. For example, with 3
            // pooled cells and 5 pieces, cells 4 and 5 are created under the grid.
            if (items.Count <= i)
            {
                EntourageExchangeItem item = singleExchangeItem.CreatNew(grid.transform);
                if (item != null)
                {
                    items.Add(item);
                }
            }
            items[i].SetData(entourageList[i], RefreshCurInfo);
            items[i].gameObject.SetActive(true);
        }

        if (grid != null)
        {
            grid.Reposition();
        }

        if (canGetLab != null)
        {
            canGetLab.text = "X " + allCanGetNum;
        }

        if (unExchangeLab != null)
        {
            // The empty-list hint shows only when there is nothing to exchange.
            unExchangeLab.gameObject.SetActive(entourageList.Count <= 0);
        }
    }

    protected void RefreshCurInfo(NewEntourageInfo _info, bool _isAdd)
    {
        if(_isAdd)
        {
            // A ticked cell adds its per-piece value times the number held in the inventory; a
            // value of 5 with 3 pieces held adds 15. Unticking subtracts the same product.
            allCanGetNum += (ulong)ConfigMng.Instance.GetEntourageExchangeRef(_info.quility, 1).num * GameCenter.inventoryMng.GetNumberByID(_info.itemId);
            //加
        }
        else
        {
            //减
            allCanGetNum -= (ulong)ConfigMng.Instance.GetEntourageExchangeRef(_info.quility, 1).num * GameCenter.inventoryMng.GetNumberByID(_info.itemId);
            // Once the total is back to zero, the select-all toggle is unticked as well.
            if (allCanGetNum == 0)
            {
                chooseAll.value = false;
            }
        }

        if (canGetLab != null)
        {
            canGetLab.text = "X " + allCanGetNum;
        }
    }
    //请求兑换
    protected void ClickExchange(GameObject go)
    {
        UIToggle tog = null;
        curChoose.Clear();
        for (int i = 0, count = items.Count; i < count ; i++)
        {
            tog = items[i].GetComponentInChildren<UIToggle>();
            if(tog != null)
            {
                // Only ticked cells count, and each NeedSoulId is sent once even if several cells
                // share it.
                if (tog.value && !curChoose.Contains(items[i].curInfo.NeedSoulId))
                {
                    curChoose.Add(items[i].curInfo.NeedSoulId);
                }
            }
        }

        if (curChoose.Count > 0)
        {
            GameCenter.newentourageMng.C2S_AskExchange(curChoose, 1);
        }
        else
        {
            // With nothing ticked, a client message is shown instead of sending a request.
            GameCenter.messageMng.AddClientMsg(603);
        }
    }

    //全选
    protected void ClickChooseAll(GameObject go)
    {
        UIToggle tog = null;
        allCanGetNum = 0;
        // Select-all rebuilds the total from zero instead of adjusting it, and sets every cell's
        // toggle to the state of chooseAll.
        for (int i = 0, count = items.Count; i < count; i++)
        {
            tog = items[i].GetComponentInChildren<UIToggle>();
            if (tog != null)
            {
                if (chooseAll.value)
                {
                    tog.value = true;
                    allCanGetNum += (ulong)ConfigMng.Instance.GetEntourageExchangeRef(items[i].curInfo.quility, 1).num * GameCenter.inventoryMng.GetNumberByID(items[i].curInfo.itemId);
                }
                else
                {
                    tog.value = false;
                }
            }
        }

        if (canGetLab != null)
        {
            canGetLab.text = "X " + allCanGetNum;
        }
    }
}
