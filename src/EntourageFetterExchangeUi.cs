/*
 * Lists the player's entourage pieces as toggleable rows, keeps a running total of what the ticked
 * rows would yield, and sends the ticked rows as an exchange request of kind 2. Refresh runs on
 * every enable. It rebuilds the rows from GameCenter.newentourageMng.GetEntouragePices and gives
 * each row RefreshCurInfo as its callback, so rows report their own ticks and unticks through it.
 * ClickChooseAll ticks or unticks every row and recomputes the total from scratch. ClickExchange
 * collects the distinct NeedSoulId values of the ticked rows, sends them and hides the panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class EntourageFetterExchangeUi : MonoBehaviour {
    #region 变量
    public UIButton closeBth;
    public UIButton exchangeBtn;
    public UIGrid grid;
    public UILabel unExchangeLab;
    public EntourageExchangeItem singleExchangeItem;


    public UILabel canGetLab;
    /// <summary>
    /// Total shown in canGetLab. Each counted row adds the kind-2 config num for its quality times
    /// how many of its item the inventory holds.
    /// </summary>
    protected ulong allCanGetNum=0;
    public UIToggle chooseAll;
    /// <summary>
    /// Pool of row objects, reused by index across refreshes; it is only ever added to.
    /// </summary>
    protected List<EntourageExchangeItem> items=new List<EntourageExchangeItem>();
    /// <summary>
    /// Scratch list of NeedSoulId values, rebuilt on each exchange click.
    /// </summary>
    protected List<int> curChoose = new List<int>();
    public UILabel[] numLabColl = new UILabel[4];//经验数量
    #endregion


    #region 方法
    void Awake() {
        if (closeBth != null)
        {
            // Closing only hides the panel; the next enable rebuilds it through OnEnable.
            UIEventListener.Get(closeBth.gameObject).onClick = (go) => { this.gameObject.SetActive(false); };
        }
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
        Refresh();
    }
    void OnDisable()
    {
    }
    /// <summary>
    /// 刷新面板
    /// </summary>
    public void Refresh()
    {
        allCanGetNum = 0;
        // chooseAll is used here without a null check, so it must be assigned. It is reset so
        // select-all starts off to match the cleared total.
        chooseAll.value = false;
        List<NewEntourageInfo> _itemCanGetList = GameCenter.newentourageMng.GetEntouragePices();
        for (int i = 0; i < numLabColl.Length; i++)
        {
            // Label i shows the kind-2 config num for quality i+2, so the four labels cover
            // qualities 2 to 5.
            numLabColl[i].text = ConfigMng.Instance.GetEntourageExchangeRef(i+2, 2).num.ToString();//调去配置表数据
        }
        // Every pooled row is hidden and unticked first, so rows past the new list length stay
        // hidden.
        for (int i = 0,t=items.Count; i < t; i++)
        {
            items[i].gameObject.SetActive(false);
            items[i].GetComponent<UIToggle>().value = false;
        }
        for (int i = 0,t = _itemCanGetList.Count; i < t; i++)
        {
            // The pool grows only when this list is longer than any earlier one; otherwise row i
            // is reused.
            if (items.Count <= i)
            {

                EntourageExchangeItem exItem = singleExchangeItem.CreatNew(grid.transform);
                if (exItem != null)
                {
                    items.Add(exItem);
                }


            }
            items[i].SetData(_itemCanGetList[i], RefreshCurInfo);
            items[i].gameObject.SetActive(true);

        }
        if (grid != null) {
            grid.Reposition();
        }
        if (canGetLab != null) {
            canGetLab.text = "X " + allCanGetNum;
        }
        if (unExchangeLab != null) {
            // The placeholder label is shown only when there is nothing to exchange.
            unExchangeLab.gameObject.SetActive(_itemCanGetList.Count <= 0);
        }
    }

    protected void RefreshCurInfo(NewEntourageInfo _info, bool _isAdd)
    {
        if (_isAdd)
        {
            // For example, a config num of 50 for the row's quality and 3 of its item in the
            // inventory add 150.
            allCanGetNum += (ulong)ConfigMng.Instance.GetEntourageExchangeRef(_info.quility, 2).num * GameCenter.inventoryMng.GetNumberByID(_info.itemId);
        }
        else {
            allCanGetNum -= (ulong)ConfigMng.Instance.GetEntourageExchangeRef(_info.quility, 2).num * GameCenter.inventoryMng.GetNumberByID(_info.itemId);
            // Once unticking brings the total back to 0, select-all is cleared so it does not stay
            // on with nothing chosen.
            if (allCanGetNum == 0) {
                chooseAll.value = false;
            }
        }
        if (canGetLab != null) {
            canGetLab.text ="X "+ allCanGetNum;

        }
    }

    protected void ClickExchange(GameObject go) {
        UIToggle _tog = null;
        curChoose.Clear();
        //向服务器发送要兑换英雄的消息
        for (int i = 0,t=items.Count; i <t; i++) {
            _tog=items[i].GetComponentInChildren<UIToggle>();
            if (_tog != null) {
                // Rows that share a NeedSoulId are sent only once.
                if (_tog.value&&!curChoose.Contains(items[i].curInfo.NeedSoulId))
                {
                    curChoose.Add(items[i].curInfo.NeedSoulId);
                }
                
            }

        }
        if (curChoose.Count > 0)
        {
            // Kind 2 matches the config kind used for the totals above.
            GameCenter.newentourageMng.C2S_AskExchange(curChoose, 2);
            // The panel hides only after a request is sent. With nothing ticked, message 603 is
            // shown instead and the panel stays open.
            this.gameObject.SetActive(false);
        }
        else 
            GameCenter.messageMng.AddClientMsg(603);
    }

    protected void ClickChooseAll(GameObject go) {
        UIToggle _tog = null;
        // The total is rebuilt here rather than through RefreshCurInfo. When select-all turns off,
        // every row is unticked and the total stays 0.
        allCanGetNum = 0;
        for (int i = 0, t = items.Count; i < t; i++)
        {
            _tog = items[i].GetComponentInChildren<UIToggle>();
            if (_tog != null)
            {
                if (chooseAll.value)
                {

                    _tog.value = true;
                    allCanGetNum += (ulong)ConfigMng.Instance.GetEntourageExchangeRef(items[i].curInfo.quility, 2).num * GameCenter.inventoryMng.GetNumberByID(items[i].curInfo.itemId);
                }
                else _tog.value = false;
            }
            
        }
        if (canGetLab != null)
        {
            canGetLab.text = "X " + allCanGetNum;

        }
    }
    #endregion
}
