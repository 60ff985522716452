/*
 * Runs the limited-time sale window, with two tabs over one list from the recharge reward manager.
 * Rows with sort 1 are priced purchases built from TimeKillItemUI, and rows with sort 2 are point
 * claims built from TimeKillBackItemUI; each row is kept under its list index and reused on later
 * refreshes. Refresh follows the manager's current info object and its data event, then
 * RefreshList fills and shows the rows that match isLinkrecharge. Clicking a purchase row opens
 * the selection panel through SetBuy. AddBuy and ReduceBuy then change the quantity, and
 * ConfirmBuy sends the request, so SetBuy must run before those three.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using st.net.NetBase;


/// <summary>
/// 限时击杀主界面
/// </summary>
public class LimitedTimeKillWnd : SubWnd
{

    #region

    /// <summary>
    /// toggle 类型分类   0默认type  1背包type
    /// </summary>
    public UIToggle[] toggleArray;

    /// <summary>
    /// Filled by RefreshList as "StartTime ~ EndTime" once the activity has started.
    /// </summary>
    public UILabel activityTime;            //活动时间
    public UILabel des;

    /// <summary>
    /// Taken in Awake from the recharge reward manager and re-read on each refresh; every refresh
    /// and tab switch reads its LimitedTimeKillList.
    /// </summary>
    protected LimitedTimeKillInfo curLimitedTimeKillInfo;

    /// <summary>
    /// Cloned by CreateNew for each sort 1 entry; the clone is parented under grid.
    /// </summary>
    public TimeKillItemUI prefab;

    public UIScrollView scroll;                             //拖动view  
    public UIGrid grid;                                     //放自动生成的对象grid

    /// <summary>
    /// Cloned by CreateNewBack for each sort 2 entry, into the same grid as the purchase rows.
    /// </summary>
    public TimeKillBackItemUI prefabBack;



    /// <summary>
    /// 整个选择购买面板
    /// </summary>
    public GameObject limitedtimeKillSelcetPanel;

    /// <summary>
    /// 售卖数量
    /// </summary>
    public UILabel totalNumLab;

    /// <summary>
    /// 道具名
    /// </summary>
    public UILabel nameLab;

    /// <summary>
    /// 道具Des
    /// </summary>
    public UILabel itemDesLab;

    /// <summary>
    /// 道具品质
    /// </summary>
    public UILabel qualityLab;

    /// <summary>
    /// 购买数量
    /// </summary>
    public UILabel buyNumLab;

    /// <summary>
    /// 总钻石
    /// </summary>
    public UILabel totalPrizeLab;

    /// <summary>
    /// 折扣前价格
    /// </summary>
    public UILabel oriPriceLab;

    /// <summary>
    /// 折扣价格
    /// </summary>
    public UILabel discountLab;

    /// <summary>
    /// 确认购买按钮
    /// </summary>
    public UIButton confirmBtn;


    /// <summary>
    /// 道具图标
    /// </summary>
    public ItemUI ui;

    /// <summary>
    /// 关闭按钮
    /// </summary>
    public GameObject closeBtn;
    #endregion

    //选中购买的数据（确认选择的时候用此数据请求）
    protected gm_act_sale_des Info;

    /// <summary>
    /// Passed to SwitchSubWnd from OnOpen; SwitchSubWnd does not read its argument.
    /// </summary>
    GameObject go;

    /// <summary>
    /// Keyed by index into LimitedTimeKillList, not by entry id, so a row shows whichever entry
    /// sits at that index on the latest refresh. Rows are only added, never removed here.
    /// </summary>
    Dictionary<int, TimeKillItemUI> allItems = new Dictionary<int, TimeKillItemUI>();

    /// <summary>
    /// Same index keying as allItems, for sort 2 entries.
    /// </summary>
    Dictionary<int, TimeKillBackItemUI> backAllItems = new Dictionary<int, TimeKillBackItemUI>();

    #region 方法

    /// <summary>
    /// Caches the activity info and wires the buttons. Refresh re-reads the info and moves the
    /// events in OnEnable to a replaced instance.
    /// </summary>
    void Awake()
    {

        // Read here so OnEnable has an instance to subscribe to; Refresh replaces it if the
        // manager later holds a different one.
        curLimitedTimeKillInfo = GameCenter.rechargeRewardMng.CurLimitedTimeKillInfo;

        //选择分类按钮事件
        UIEventListener.Get(toggleArray[0].gameObject).onClick = SwitchSubWnd;
        // Toggle 0 shows the purchase rows and toggle 1 shows the point rows; neither handler
        // reads the clicked object.
        UIEventListener.Get(toggleArray[1].gameObject).onClick = ChangeWnd;

        //关闭按钮
        UIEventListener.Get(closeBtn).onClick = obj => limitedtimeKillSelcetPanel.SetActive(false);

        //确认购买按钮
        UIEventListener.Get(confirmBtn.gameObject).onClick = ConfirmBuy;

    }

    /// <summary>
    /// 监听
    /// </summary>
    protected void OnEnable()
    {
        // Fires when the manager's info changes, which is how Refresh learns about a replaced info
        // object.
        GameCenter.rechargeRewardMng.OnLimitedTimeKillInfo += Refresh;

        if (curLimitedTimeKillInfo != null)
        {
            curLimitedTimeKillInfo.OnLimitedTimeKillDataDate += Refresh;
        }
        // Refreshes at once so the list matches current data on every enable, not only after the
        // next event.
        Refresh();
    }


    /// <summary>
    /// 取消监听
    /// </summary>
    protected void OnDisable()
    {
        // Refresh may have moved the data subscription to a newer instance, so this unsubscribes
        // from whatever curLimitedTimeKillInfo holds now, which keeps OnEnable and OnDisable
        // balanced.
        GameCenter.rechargeRewardMng.OnLimitedTimeKillInfo -= Refresh;
        if (curLimitedTimeKillInfo != null)

            curLimitedTimeKillInfo.OnLimitedTimeKillDataDate -= Refresh;
    }

    /// <summary>
    /// 打开界面的事情
    /// </summary>
    protected override void OnOpen()
    {
        // Opening always starts on the purchase tab.
        base.OnOpen();
        SwitchSubWnd(go);
    }



    /// <summary>
    /// 刷新所有
    /// </summary>
    void Refresh()
    {
        // Compares by reference. If the manager now holds instance B while the window listens to
        // A, the data handler moves from A to B, so later changes to B still refresh the list.
        LimitedTimeKillInfo latest = GameCenter.rechargeRewardMng.CurLimitedTimeKillInfo;
        if (latest != curLimitedTimeKillInfo)
        {
            if (curLimitedTimeKillInfo != null)
                curLimitedTimeKillInfo.OnLimitedTimeKillDataDate -= Refresh;
            curLimitedTimeKillInfo = latest;
            if (curLimitedTimeKillInfo != null)
                curLimitedTimeKillInfo.OnLimitedTimeKillDataDate += Refresh;
        }
        if (curLimitedTimeKillInfo != null)
        {
            // With no info the method does nothing, so existing rows and labels keep their last
            // content.
            RefreshList();
        }
    }


    /// <summary>
    /// 刷新list列表
    /// </summary>
    void RefreshList()
    {
        // While HasStart is 0, nothing is updated: the time, description and rows stay as they
        // were.
        if (curLimitedTimeKillInfo.HasStart != 0)
        {

            //活动时间
            activityTime.text = curLimitedTimeKillInfo.StartTime + " ~ " + curLimitedTimeKillInfo.EndTime;

            //描述
            if (des != null)
            {
                des.text = curLimitedTimeKillInfo.Des;
            }

            // i is both the list position and the dictionary key for that row.
            for (int i = 0; i < curLimitedTimeKillInfo.LimitedTimeKillList.Count; i++)
            {
                //主限时击杀的分类显示
                if (curLimitedTimeKillInfo.LimitedTimeKillList[i].sort == 1)
                {
                    // A row made here is left active by CreateNew whatever the current tab; only
                    // later refreshes set its visibility from isLinkrecharge.
                    if (!allItems.ContainsKey(i))
                    {
                        TimeKillItemUI wndSingleLTK = CreateNew(curLimitedTimeKillInfo.LimitedTimeKillList[i], grid.transform);
                        // SetBuy is the row's buy callback, so clicking its receive button opens
                        // this window's selection panel.
                        wndSingleLTK.SetData(curLimitedTimeKillInfo.LimitedTimeKillList[i], SetBuy);

                        allItems.Add(i, wndSingleLTK);

                    }
                    else
                    {
                        allItems[i].SetData(curLimitedTimeKillInfo.LimitedTimeKillList[i], SetBuy);
                        // The purchase rows show when isLinkrecharge is false. TimeKillItemUI sets
                        // it false on a buy click and TimeKillBackItemUI sets it true on a claim,
                        // so after a refresh the tab last acted on stays visible.
                        allItems[i].gameObject.SetActive(GameCenter.rechargeRewardMng.isLinkrecharge == false);
                    }

                }
                else if (curLimitedTimeKillInfo.LimitedTimeKillList[i].sort == 2)//背包的分类显示
                {
                    if (!backAllItems.ContainsKey(i))
                    {
                        TimeKillBackItemUI wndSingleLTKBack = CreateNewBack(curLimitedTimeKillInfo.LimitedTimeKillList[i], grid.transform);
                        wndSingleLTKBack.SetData(curLimitedTimeKillInfo.LimitedTimeKillList[i]);
                        backAllItems.Add(i, wndSingleLTKBack);

                    }
                    else
                    {
                        backAllItems[i].SetData(curLimitedTimeKillInfo.LimitedTimeKillList[i]);
                        // The opposite of the purchase rows: point rows show only while
                        // isLinkrecharge is true.
                        backAllItems[i].gameObject.SetActive(GameCenter.rechargeRewardMng.isLinkrecharge == true);
                    }
                }
            }

            if (grid != null)
            {
                // Runs after all rows are created or toggled, so the grid lays out only the active
                // children.
                grid.Reposition();
            }
        }
    }

    /// <summary>
    /// 弹出选择面板
    /// </summary>
    /// <param name="_info"></param>
    void SetBuy(gm_act_sale_des _info)
    {
        // A null entry or one with no purchases left does nothing, and the panel stays closed.
        if (_info != null && _info.left_times > 0)
        {
            // The quantity resets to 1 each time the panel opens for an entry.
            num = 1;

            // Stored for AddBuy, ReduceBuy and ConfirmBuy, which all read it without a null check.
            Info = _info;

            if (limitedtimeKillSelcetPanel != null)
            {
                limitedtimeKillSelcetPanel.SetActive(true);
            }

            // A nonzero limit shows the remaining count followed by text 139; a zero limit shows
            // text 137 alone.
            if (_info.limit != 0)
            {
                if (totalNumLab != null)
                {
                    totalNumLab.text = _info.left_times + ConfigMng.Instance.GetTextReplaceConfigRef(139).textReplace;
                }

            }
            else
            {
                if (totalNumLab != null)
                {
                    totalNumLab.text = ConfigMng.Instance.GetTextReplaceConfigRef(137).textReplace;
                }
            }

            // Only items[0] is described, so the entry needs at least one item; any further items
            // are not shown in the panel.
            EquipmentInfo equipItem = new EquipmentInfo((int)_info.items[0].item_id, (int)_info.items[0].item_num, EquipmentBelongTo.PREVIEW, (int)_info.items[0].item_lev);

            //ui图标
            ui.FillInfo(equipItem);

            //道具名
            nameLab.text = "[b]" + equipItem.ItemStrColor + equipItem.ItemName;

            //描述
            string desStr = equipItem.Description.Replace("\\n", "\r\n");
            // The description's literal backslash-n sequences are turned into real line breaks
            // before display.
            itemDesLab.text = "[b]" + desStr;

            //品质
            if (qualityLab != null)
            {
                // Armor and weapons also show the required profession's name. It uses the item's
                // color when the profession matches the main player's and red otherwise; other
                // families show quality and family only.
                if (equipItem.Family == EquipmentFamily.ARMOR || equipItem.Family == EquipmentFamily.WEAPON)
                {
                    StringBuilder stb = new StringBuilder();
                    if (equipItem.NeedProf == GameCenter.curMainPlayer.Prof)
                    {
                        stb.Append(equipItem.ItemStrColor).Append(ConfigMng.Instance.GetPlayerConfig(equipItem.NeedProf).name).Append(equipItem.QualityName).Append(equipItem.FamilyName);
                    }
                    else
                    {
                        stb.Append("[FF0000]").Append(ConfigMng.Instance.GetPlayerConfig(equipItem.NeedProf).name).Append(equipItem.QualityName).Append(equipItem.FamilyName);
                    }
                    qualityLab.text = "[b]" + stb.ToString();
                }
                else
                {
                    qualityLab.text = "[b]" + equipItem.QualityName + equipItem.FamilyName;
                }
            }


            //折扣前价格
            if (oriPriceLab != null)
            {
                // Both prices are per unit; the total below multiplies present_price by the
                // quantity.
                oriPriceLab.text = _info.original_price.ToString();
            }

            //折扣价格
            if (discountLab != null)
            {
                discountLab.text = _info.present_price.ToString();
            }

            //购买数量 
            buyNumLab.text = num.ToString();

            //消费结算情况
            totalPrizeLab.text = "[b]" + _info.present_price * num;

        }
    }

    /// <summary>
    /// The quantity for the open entry. SetBuy sets it to 1, and it stays between 1 and the smaller
    /// of left_times and 99.
    /// </summary>
    int num = 1;

    #region 2个按键功能

    /// <summary>
    /// Lowers the quantity by one and updates the count and total labels.
    /// </summary>
    public void ReduceBuy()
    {
        // At 1 the method returns, so the quantity never reaches 0.
        if (num <= 1)
        {
            return;
        }
        num--;
        //购买数量 
        buyNumLab.text = "[b]" + num.ToString();
        //消费结算情况
        totalPrizeLab.text = "[b]" + Info.present_price * num;
    }

    /// <summary>
    /// Raises the quantity by one, then clamps it. With left_times 3 and a quantity of 3, it
    /// becomes 4 and is clamped back to 3. With left_times 150 and a quantity of 99, it becomes 100
    /// and is cut back to 99.
    /// </summary>
    public void AddBuy()
    {
        // With nothing left to buy the quantity is unchanged.
        if (Info.left_times <= 0)
            return;

        num++;
        if (num >= Info.left_times)
        {
            num = (int)Info.left_times;
        }

        // This cap keeps the quantity within two digits, which the request encoding in ConfirmBuy
        // relies on.
        if (num >= 100)
        {
            num = 99;
        }

        //购买数量 
        buyNumLab.text = "[b]" + num.ToString();
        //消费结算情况
        totalPrizeLab.text = "[b]" + Info.present_price * num;

    }

    #endregion


    /// <summary>
    /// 确认购买
    /// </summary>
    /// <param name="go"></param>
    void ConfirmBuy(GameObject go)
    {
        // Without the panel reference no request is sent; with it, the panel is closed first.
        if (limitedtimeKillSelcetPanel != null)
        {
            limitedtimeKillSelcetPanel.SetActive(false);

            // The id and quantity are packed into one int: id 12 with quantity 3 sends 1203.
            // Because the quantity stays at 99 or below, it never spills into the id part. The
            // second argument is the entry's item count.
            GameCenter.rechargeRewardMng.C2S_LimitedTimeKillReward((int)Info.id * 100 + num, Info.items.Count);

        }
    }



    /// <summary>
    /// 分类数据显示切换
    /// </summary>
    /// <param name="_go"></param>
    void SwitchSubWnd(GameObject _go)
    {
        // Shows the discount rows and hides the points rows. An index not yet created by
        // RefreshList is skipped; before the info arrives no row is touched.
        for (int i = 0; curLimitedTimeKillInfo != null && i < curLimitedTimeKillInfo.LimitedTimeKillList.Count; i++)
        {
            //主限时击杀的分类显示
            if (curLimitedTimeKillInfo.LimitedTimeKillList[i].sort == 1)
            {
                TimeKillItemUI item;
                if (allItems.TryGetValue(i, out item)) item.gameObject.SetActive(true);
            }
            else if (curLimitedTimeKillInfo.LimitedTimeKillList[i].sort == 2)//背包的分类显示
            {
                TimeKillBackItemUI backItem;
                if (backAllItems.TryGetValue(i, out backItem)) backItem.gameObject.SetActive(false);
            }
        }

        // Visibility changed just before, so the grid is laid out again to close the gaps left by
        // hidden rows.
        if (grid != null)
        {
            grid.Reposition();
        }

        if (scroll != null)
        {
            // Moves the view back near the start of the list after the tab change.
            scroll.SetDragAmount(0.01f, 0.01f, false);
        }

    }


    /// <summary>
    /// 分类数据显示切换
    /// </summary>
    /// <param name="_go"></param>
    void ChangeWnd(GameObject _go)
    {

        // Mirrors SwitchSubWnd: hides the discount rows and shows the points rows. An index not
        // yet created is skipped the same way.
        for (int i = 0; curLimitedTimeKillInfo != null && i < curLimitedTimeKillInfo.LimitedTimeKillList.Count; i++)
        {
            //主限时击杀的分类显示
            if (curLimitedTimeKillInfo.LimitedTimeKillList[i].sort == 1)
            {
                TimeKillItemUI item;
                if (allItems.TryGetValue(i, out item)) item.gameObject.SetActive(false);
            }
            else if (curLimitedTimeKillInfo.LimitedTimeKillList[i].sort == 2)//背包的分类显示
            {

                TimeKillBackItemUI backItem;
                if (backAllItems.TryGetValue(i, out backItem)) backItem.gameObject.SetActive(true);
            }
        }



        // Same relayout and scroll reset as SwitchSubWnd, after swapping which rows are visible.
        if (grid != null)
        {
            grid.Reposition();
        }

        if (scroll != null)
        {
            scroll.SetDragAmount(0.01f, 0.01f, false);
        }

    }

    #endregion

    #region  主购买界面数据显示单元

    /// <summary>
    /// 主面板方法
    /// 创建一个新的组
    /// </summary>
    /// <returns>新对象.</returns>
    /// <param name="_parent">_父对象的 Transform 组件 .</param>
    public TimeKillItemUI CreateNew(gm_act_sale_des _info, Transform _parent)
    {
        // Clones prefab, puts it under _parent with zero local position and unit scale so the grid
        // places it, and activates it. _info is not read here; the caller fills the row through
        // SetData.
        TimeKillItemUI o = GameObject.Instantiate(prefab) as TimeKillItemUI;
        o.transform.parent = _parent;
        o.transform.localPosition = Vector3.zero;
        o.transform.localScale = Vector3.one;
        o.gameObject.SetActive(true);
        return o;
    }


    /// <summary>
    /// 背包面板方法
    /// 创建一个新的组
    /// </summary>
    /// <returns>新对象.</returns>
    /// <param name="_parent">_父对象的 Transform 组件 .</param>
    public TimeKillBackItemUI CreateNewBack(gm_act_sale_des _info, Transform _parent)
    {
        // Same as CreateNew but clones prefabBack; the caller fills the row through SetData.
        TimeKillBackItemUI o = GameObject.Instantiate(prefabBack) as TimeKillBackItemUI;
        o.transform.parent = _parent;
        o.transform.localPosition = Vector3.zero;
        o.transform.localScale = Vector3.one;
        o.gameObject.SetActive(true);
        return o;
    }


    #endregion
}
