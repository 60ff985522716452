/*
 * Shows two arena reward lists, one of daily rewards and one of limit rewards, in switchable tabs,
 * and lets the player claim the reward for their current rank. OnOpen reads the rank and runs
 * Setdata, which builds both lists from config tables and works out how many items each claim
 * would give. It then simulates a click on the daily toggle. From then on, OnClickChange and
 * Refresh redraw whichever tab is active. The id field is the state they share: it records the
 * active tab, and OnClickReceive claims that tab's reward after checking bag space.
 */
using System.Collections.Generic;
using UnityEngine;


public class ArenaRewardSubWnd : SubWnd
{
    public UIButton closeBtn;
    public SingleRankReward singlePrefab;
    public UIToggle everyToggle;
    public GameObject everydayRed;
    public UIGrid everyGrid;
    public UIScrollView everyscroll;
    public UIToggle limitToggle;
    public GameObject limitRewardRed;
    public UIGrid limitGrid;
    public UIScrollView limitscroll;
    public GameObject receiveBtn;
    public GameObject noReward;
    public GameObject finish;

    /// <summary>
    /// Active tab: 1 for the limit list and 2 for the daily list. RefreshLimit and RefreshEvery set
    /// it. While it is still 0, Refresh only updates the red dots and OnClickReceive does nothing.
    /// </summary>
    private int id;
    private int rank;//玩家当前排名
    /// <summary>
    /// Item counts of the reward row that matches rank. Setdata fills them, and OnClickReceive
    /// compares them with free bag slots. If no row matches, a value from an earlier open stays in
    /// place.
    /// </summary>
    private int everyRewardNum;
    private int limitRewardNum;
    //每日奖励预览
    Dictionary<int, SingleRankReward> everyItems = new Dictionary<int, SingleRankReward>();
    //终极奖励预览
    Dictionary<int, SingleRankReward> limitItems = new Dictionary<int, SingleRankReward>();

    /// <summary>
    /// Both toggles share OnClickChange, which reads the toggle values rather than the clicked
    /// object to choose a tab.
    /// </summary>
    void Awake()
    {
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = SetActive;
        }
        if (receiveBtn != null)
        {
            UIEventListener.Get(receiveBtn).onClick = OnClickReceive;
        }
        if (everyToggle != null)
        {
            UIEventListener.Get(everyToggle.gameObject).onClick = OnClickChange;
        }
        if (limitToggle != null)
        {
            UIEventListener.Get(limitToggle.gameObject).onClick = OnClickChange;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // Rank is read once per open, before Setdata, because Setdata uses it to pick the matching
        // reward row.
        rank = GameCenter.arenaMng.ArenaData.rank;
        Setdata();
        if (everyToggle != null)
        {
            // Sends an OnClick message to the toggle's object as if it were tapped, so the daily
            // tab is selected on open. DontRequireReceiver avoids an error when no component
            // handles the message.
            everyToggle.SendMessage("OnClick", everyToggle.gameObject, SendMessageOptions.DontRequireReceiver);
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
            // Server updates to the reward state redraw the current tab through Refresh while the
            // window is open.
            GameCenter.arenaMng.OnArenaRewardUpdate += Refresh;
        }
        else
        {
            GameCenter.arenaMng.OnArenaRewardUpdate -= Refresh;
        }
    }

    void SetActive(GameObject go)
    {
        CloseUI();
    }

    void OnClickReceive(GameObject go)
    {
        switch(id)
        {
            case 1:
                {
                    // Claims only when the reward fits in the free normal-bag slots and in the
                    // free god-bag slots. For example, with 3 items and a bag of 50 holding 48,
                    // only 2 slots are free, so the refusal message is shown instead.
                    if (limitRewardNum <= GameCenter.inventoryMng.BagSumNum - GameCenter.inventoryMng.BagItemNum && limitRewardNum <= GameCenter.inventoryMng.GodInstalledTotalBagNum - GameCenter.inventoryMng.GodBagItemNum)
                    {
                        GameCenter.messageMng.AddClientMsg(829);
                        // The window changes nothing itself after the request; it redraws when
                        // OnArenaRewardUpdate fires.
                        GameCenter.arenaMng.C2S_AskNewArenaReceiveRewardInfo(id);
                    }
                    else
                    {
                        GameCenter.messageMng.AddClientMsg(491);
                    }
                    break;
                }
            case 2:
                {
                    // The daily claim checks everyRewardNum against both the normal bag and
                    // the god bag.
                    if (everyRewardNum <= GameCenter.inventoryMng.BagSumNum - GameCenter.inventoryMng.BagItemNum && everyRewardNum <= GameCenter.inventoryMng.GodInstalledTotalBagNum - GameCenter.inventoryMng.GodBagItemNum)
                    {
                        GameCenter.messageMng.AddClientMsg(829);
                        GameCenter.arenaMng.C2S_AskNewArenaReceiveRewardInfo(id);
                    }
                    else
                    {
                        GameCenter.messageMng.AddClientMsg(491);
                    }
                    break;
                }
        }
    }

    void OnClickChange(GameObject go)
    {
        // If neither toggle is on, nothing is redrawn and id keeps its old value.
        if (everyToggle.value)
        {
            RefreshEvery();
        }
        else if (limitToggle.value)
        {
            RefreshLimit();
        }
    }

    void Refresh()
    {
        if (everydayRed != null && limitRewardRed != null)
        {
            // Red dots follow the claimable state of each list, whichever tab is shown.
            everydayRed.SetActive(GameCenter.arenaMng.EveryRewardState == ArenaRewardState.CanReceive);
            limitRewardRed.SetActive(GameCenter.arenaMng.LimitRewardState == ArenaRewardState.CanReceive);
        }
        switch (id)
        {
            case 1:
                {
                    RefreshLimit();
                    break;
                }
            case 2:
                {
                    RefreshEvery();
                    break;
                }
        }
    }

    void RefreshEvery()
    {
        // Every status object is hidden first, so only the one that matches the state stays
        // visible. A state not listed in the switch leaves all of them hidden.
        id = 2;
        if (everyscroll != null) everyscroll.gameObject.SetActive(true);
        if (limitscroll != null) limitscroll.gameObject.SetActive(false);
        if (noReward != null) noReward.SetActive(false);
        if (receiveBtn != null) receiveBtn.SetActive(false);
        if (finish != null) finish.SetActive(false);
        switch (GameCenter.arenaMng.EveryRewardState)
        {
            case ArenaRewardState.NoReward:
                {
                    if (noReward != null) noReward.SetActive(true);
                    break;
                }
            case ArenaRewardState.CanReceive:
                {
                    if (receiveBtn != null) receiveBtn.SetActive(true);
                    break;
                }
            case ArenaRewardState.Finish:
                {
                    if (finish != null) finish.SetActive(true);
                    break;
                }
        }
    }

    void RefreshLimit()
    {
        id = 1;
        if (everyscroll != null) everyscroll.gameObject.SetActive(false);
        if (limitscroll != null) limitscroll.gameObject.SetActive(true);
        if (noReward != null) noReward.SetActive(false);
        if (receiveBtn != null) receiveBtn.SetActive(false);
        if (finish != null) finish.SetActive(false);
        switch (GameCenter.arenaMng.LimitRewardState)
        {
            case ArenaRewardState.NoReward:
                {
                    if (noReward != null) noReward.SetActive(true);
                    break;
                }
            case ArenaRewardState.CanReceive:
                {
                    if (receiveBtn != null) receiveBtn.SetActive(true);
                    break;
                }
            case ArenaRewardState.Finish:
                {
                    if (finish != null) finish.SetActive(true);
                    break;
                }
        }
    }

    void Setdata()
    {
        if (everydayRed != null && limitRewardRed != null)
        {
            everydayRed.SetActive(GameCenter.arenaMng.EveryRewardState == ArenaRewardState.CanReceive);
            limitRewardRed.SetActive(GameCenter.arenaMng.LimitRewardState == ArenaRewardState.CanReceive);
        }
        if (everyGrid != null)
        {
            // Builds one row per daily config entry and finds the entry whose rank band contains
            // rank.
            FDictionary AdicData = ConfigMng.Instance.GetArenaEverydayRewardRefTableCount();
            if (rank == 0)
            {
                // Rank 0 is treated as unranked and takes the item count of the config row whose
                // id equals the table's entry count.
                everyRewardNum = ConfigMng.Instance.GetArenaEverydayRewardRef(AdicData.Count).rewardItem.Count;
            }
            foreach (ArenaEverydayRewardRef item in AdicData.Values)
            {
                // Rows are keyed by config id and kept across opens, so reopening reuses them and
                // only refills them.
                if (!everyItems.ContainsKey(item.id))
                {
                    SingleRankReward newitem = CreateNew(everyGrid.transform);
                    everyItems.Add(item.id, newitem);
                }
                everyItems[item.id].gameObject.SetActive(true);
                everyItems[item.id].SetEveryDayData(item);
                if (rank != 0)
                {
                    // section[0].eid is the lower rank bound and section[0].count the upper one.
                    // When they are equal, the row covers a single rank, e.g. eid 3 and count 3
                    // matches only rank 3. Otherwise a band such as 4 to 10 matches rank 7, and
                    // count 0 means no upper bound, so eid 51 with count 0 matches rank 80.
                    if (item.section[0].eid == item.section[0].count)
                    {
                        if (rank == item.section[0].eid)
                        {
                            everyRewardNum = item.rewardItem.Count;
                        }
                    }
                    else if ((item.section[0].eid <= rank && rank <= item.section[0].count) || (item.section[0].eid <= rank && item.section[0].count == 0))
                    {
                        // Rows are checked in table order, so if several match, the last one
                        // decides the count.
                        everyRewardNum = item.rewardItem.Count;
                    }
                }
            }
            everyGrid.Reposition();
        }
        if (everyscroll != null)
        {
            // Resets the scroll position after the grid is rebuilt.
            everyscroll.SetDragAmount(0f, 0.001f, false);
        }

        if (limitGrid != null)
        {
            // Same row building and rank matching as the daily list, applied to the limit table
            // and limitRewardNum.
            FDictionary BdicData = ConfigMng.Instance.GetArenaLimitRewardRefTableCount();
            if (rank == 0)
            {
                limitRewardNum = ConfigMng.Instance.GetArenaLimitRewardRef(BdicData.Count).rewardItem.Count;
            }            
            foreach (ArenaLimitRewardRef item in BdicData.Values)
            {
                if (!limitItems.ContainsKey(item.id))
                {
                    SingleRankReward newitem = CreateNew(limitGrid.transform);
                    limitItems.Add(item.id, newitem);
                }
                limitItems[item.id].gameObject.SetActive(true);
                limitItems[item.id].SetLimitData(item);
                if (rank != 0)
                {
                    if (item.section[0].eid == item.section[0].count)
                    {
                        if (rank == item.section[0].eid)
                        {
                            limitRewardNum = item.rewardItem.Count;
                        }
                    }
                    else if ((item.section[0].eid <= rank && rank <= item.section[0].count) || (item.section[0].eid <= rank && item.section[0].count == 0))
                    {
                        limitRewardNum = item.rewardItem.Count;
                    }
                }
            }
            limitGrid.Reposition();
        }
        if (limitscroll != null)
        {
            limitscroll.SetDragAmount(0f, 0.001f, false);
        }
    }

    private SingleRankReward CreateNew(Transform _parent)
    {
        // Places the new row at the parent's origin with unit scale so the grid can lay it out.
        SingleRankReward newItem = Instantiate(singlePrefab) as SingleRankReward;
        newItem.transform.parent = _parent;
        newItem.transform.localPosition = Vector3.zero;
        newItem.transform.localScale = Vector3.one;
        return newItem;
    }
}
