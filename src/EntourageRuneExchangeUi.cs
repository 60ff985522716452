/*
 * Shows the backpack's hero-rune equipment as toggleable rows, totals what the ticked rows would
 * yield, and sends the distinct EIDs of the ticked rows as an exchange request of kind 1. Refresh
 * runs on enable and again on every backpack update while the panel is enabled. OnEnable
 * subscribes it and OnDisable unsubscribes it. Rows report ticks through RefreshCurInfo. Several
 * rows can share one EID, and each one's yield counts the whole inventory stock of that EID.
 * IsEidCheckedElsewhere and the list in ClickChooseAll therefore count each EID once.
 */
using System.Collections.Generic;
using UnityEngine;

public class EntourageRuneExchangeUi : MonoBehaviour
{
    #region 变量
    public UIButton exchangeBtn;
    public UIGrid grid;
    public UILabel unExchangeLab;
    public EntourageRuneExchangeItem singleExchangeItem;


    public UILabel canGetLab;
    /// <summary>
    /// Running total shown in canGetLab: the kind-1 config num for a quality times the inventory
    /// count of that EID, once per EID.
    /// </summary>
    protected int allCanGetNum = 0;
    public UIToggle chooseAll;
    
    protected List<EntourageRuneExchangeItem> items = new List<EntourageRuneExchangeItem>();
    protected List<int> curChoose = new List<int>();
    /// <summary>
    /// Filled in Refresh with the kind-1 config nums for qualities 2 to 4.
    /// </summary>
    public UILabel[] numLabColl = new UILabel[3];//经验数量
    #endregion


    #region 方法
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
        // The handler is attached only while the panel is enabled, so a hidden panel is not
        // rebuilt and repeated enables do not stack it.
        GameCenter.inventoryMng.OnBackpackUpdate += Refresh;
        Refresh();
    }

    void OnDisable()
    {
        GameCenter.inventoryMng.OnBackpackUpdate -= Refresh;
    }
    /// <summary>
    /// 刷新面板
    /// </summary>
    public void Refresh()
    {
        allCanGetNum = 0;
        // chooseAll is dereferenced without a null check, so it must be assigned. It is reset
        // along with the total.
        chooseAll.value = false;
        List<EquipmentInfo> _itemCanGetList = GameCenter.inventoryMng.GetEquipByFamily(EquipmentFamily.HERORUNE);
        for (int i = 0; i < numLabColl.Length; i++)
        {
            numLabColl[i].text = ConfigMng.Instance.GetEntourageExchangeRef(i + 2, 1).num.ToString();//调去配置表数据
        }
        // Every pooled row is hidden and unticked first, so rows past the new list length stay
        // hidden.
        for (int i = 0, t = items.Count; i < t; i++)
        {
            items[i].gameObject.SetActive(false);
            items[i].GetComponent<UIToggle>().value = false;
        }
        for (int i = 0, t = _itemCanGetList.Count; i < t; i++)
        {
            // The pool grows only when the list is longer than any earlier one; otherwise row i is
            // reused.
            if (items.Count <= i)
            {

                EntourageRuneExchangeItem exItem = singleExchangeItem.CreatNew(grid.transform);
                if (exItem != null)
                {
                    items.Add(exItem);
                }


            }
            items[i].SetData(_itemCanGetList[i], RefreshCurInfo);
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
            // The placeholder is shown only when the backpack holds no hero runes.
            unExchangeLab.gameObject.SetActive(_itemCanGetList.Count <= 0);
        }
    }

    protected void RefreshCurInfo(EquipmentInfo _info, bool _isAdd)
    {
        if (_isAdd)
        {
            // Nothing is added if another ticked row already holds this EID, because that count
            // already covers the whole stock. Example: two rows with one EID, 4 in stock and
            // config num 10. Ticking the first adds 40; ticking the second adds nothing.
            if (!IsEidCheckedElsewhere(_info))
                allCanGetNum += ConfigMng.Instance.GetEntourageExchangeRef(_info.Quality, 1).num * GameCenter.inventoryMng.GetNumberByType(_info.EID);
        }
        else
        {
            // The total drops only when no other ticked row still holds the EID. In the example,
            // unticking one of the two leaves 40, and unticking the last one brings it to 0.
            if (!IsEidCheckedElsewhere(_info))
                allCanGetNum -= ConfigMng.Instance.GetEntourageExchangeRef(_info.Quality, 1).num * GameCenter.inventoryMng.GetNumberByType(_info.EID);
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

    private bool IsEidCheckedElsewhere(EquipmentInfo _info)
    {
        // The row holding this same info is skipped. Rows without a toggle or without info never
        // count as holding the EID.
        for (int i = 0, t = items.Count; i < t; i++)
        {
            if (items[i].curInfo == _info) continue;
            UIToggle _tog = items[i].GetComponentInChildren<UIToggle>();
            if (_tog != null && _tog.value && items[i].curInfo != null && items[i].curInfo.EID == _info.EID) return true;
        }
        return false;
    }

    protected void ClickExchange(GameObject go)
    {
        UIToggle _tog = null;
        curChoose.Clear();
        //向服务器发送要兑换的符文
        for (int i = 0, t = items.Count; i < t; i++)
        {
            _tog = items[i].GetComponentInChildren<UIToggle>();
            if (_tog != null)
            {
                // Duplicate EIDs are dropped, so each rune kind is sent once.
                if (_tog.value && !curChoose.Contains(items[i].curInfo.EID))
                {
                    curChoose.Add(items[i].curInfo.EID);
                }

            }

        }
        if (curChoose.Count > 0)
        {
            // Kind 1 matches the config kind used for the totals. Unlike the close path elsewhere,
            // the panel stays open after sending.
            GameCenter.newentourageMng.C2S_AskExchange(curChoose, 1);
        }
        else
            GameCenter.messageMng.AddClientMsg(603);
    }

    protected void ClickChooseAll(GameObject go)
    {
        UIToggle _tog = null;
        allCanGetNum = 0;
        // EIDs already added in this pass, so rows sharing an EID add their stock only once.
        List<int> _counted = new List<int>();
        for (int i = 0, t = items.Count; i < t; i++)
        {
            _tog = items[i].GetComponentInChildren<UIToggle>();
            if (_tog != null)
            {
                if (chooseAll.value)
                {

                    _tog.value = true;
                    if (!_counted.Contains(items[i].curInfo.EID))
                    {
                        _counted.Add(items[i].curInfo.EID);
                        allCanGetNum += ConfigMng.Instance.GetEntourageExchangeRef(items[i].curInfo.Quality, 1).num * GameCenter.inventoryMng.GetNumberByType(items[i].curInfo.EID);
                    }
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
