/*
 * Drives a three-tab panel for a rebuild activity: personal rewards, fullSuit rewards and a
 * ranking. Toggle clicks go through OpenSubWnd, which shows the panel paired with each checked
 * toggle and calls OpenSelectFunction. That method refreshes the shared header from the manager's
 * current info, then fills the chosen tab's list. The header covers the description, the two
 * countdowns, the points, the player's own rank and the requirement text. tagTab remembers the
 * last tab so the manager's rebuild event can redraw it, and the three item lists pool row objects
 * across refreshes. Red points follow the player manager's red-point event.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using st.net.NetBase;

public class HomeActivitiesWnd : SubWnd {

    #region public var
    /// <summary>
    /// Index i of togColl pairs with index i of funcitonColl; tab indices 0, 1 and 2 map to the
    /// personal, fullSuit and ranking fills in OpenSelectFunction.
    /// </summary>
    public UIToggle[] togColl = new UIToggle[3];
    public GameObject[] funcitonColl = new GameObject[3];
    public GameObject personalRedPoint;
    public GameObject fullSuitRedPoint;
    public UILabel desLab;
    public UITimer activityTimeLab;
    public GameObject activeFinishedLab;
    public UITimer enterDisappearTimerLab;
    public UIScrollView personalScroll;
    public UIScrollView fullSuitScroll;
    public UIScrollView rankScroll;

    public UIGrid personalPoint;
    public UIGrid fullSuitPoint;
    public UIGrid rankPoint;
    public SingleRankingItem rankPrefab;
    public SingleFullSuitItem fullSuitPrefab;
    public SinglePersonalItem personalPrefab;
    public GameObject personalDes;
    public GameObject fullSuitDes;
    public GameObject rankDes;

    public UILabel personalNumLab;
    public UILabel fullSuitNumLab;
    public UILabel rankNumLab;
    public GameObject unrankNum;
    public UILabel needdesLab;
    #endregion

    #region member var
    protected HomeReBulidInfo curHomeReBulidInfo;
    /// <summary>
    /// One pool of row objects per tab; each grows to the longest list seen, and its rows are
    /// hidden and reused rather than destroyed.
    /// </summary>
    protected List<SingleRankingItem> rankList = new List<SingleRankingItem>();
    protected List<SingleFullSuitItem> fullSuitList = new List<SingleFullSuitItem>();
    protected List<SinglePersonalItem> personalList = new List<SinglePersonalItem>();
    /// <summary>
    /// Last tab index passed to OpenSelectFunction. It is -1 until a tab opens, and a refresh in
    /// that state updates the header but fills no list.
    /// </summary>
    protected int tagTab = -1;
    #endregion

    #region life func

    void Awake()
    {
        // Every toggle shares one handler, which rescans all toggles rather than acting on the
        // clicked one.
        for (int i = 0; i < togColl.Length; i++)
        {
            UIEventListener.Get(togColl[i].gameObject).onClick = OpenSubWnd; 
        }
    }
    protected override void OnOpen()
    {
        base.OnOpen();
        if (togColl.Length > 0)
        {
            // Sends OnClick to the first toggle's object so its components react as to a tap,
            // which reopens the first tab each time the window opens.
            togColl[0].SendMessage("OnClick", togColl[0].gameObject, SendMessageOptions.DontRequireReceiver);
        }
        // Red points are read once here; after that UpdateRedPoint runs from the player manager's
        // event.
        UpdateRedPoint();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        // Subscribing on bind and removing the same handlers on unbind keeps both subscriptions
        // paired with the window's open state.
        if (_bind)
        {
            GameCenter.goblinTreasureMng.OnHomeReBuildEvent += RefreshHomeActivitiesInfo;
            GameCenter.mainPlayerMng.UpdateRedPointFun += UpdateRedPoint;
        }
        else
        {
            GameCenter.goblinTreasureMng.OnHomeReBuildEvent -= RefreshHomeActivitiesInfo;
            GameCenter.mainPlayerMng.UpdateRedPointFun -= UpdateRedPoint;
        }
    }
    #endregion

    #region protected 

    void UpdateRedPoint()
    {
        if (personalRedPoint != null)
        {
            personalRedPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.HomeReBulidRedPersonal));
        }
        if (fullSuitRedPoint != null)
        {
            fullSuitRedPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.HomeReBulidRedFullSuit));
        }
    }

    void RefreshHomeActivitiesInfo()
    {
        // Redraws the last shown tab, so a rebuild update from the manager does not change which
        // tab the player sees.
        OpenSelectFunction(tagTab);
    }

    void OpenSubWnd(GameObject go)
    {
        // If the two arrays differ in length, no panel is shown or hidden.
        if (funcitonColl.Length == togColl.Length)
        {
            for (int i = 0; i < togColl.Length; i++)
            {
                // Each checked toggle activates its panel and fills its data; unchecked ones are
                // hidden.
                if (togColl[i].value)
                {
                    funcitonColl[i].SetActive(true);
                    OpenSelectFunction(i);
                }
                else
                {
                    funcitonColl[i].SetActive(false);
                }
            }
        }
    }

    void OpenSelectFunction(int _index)
    {
        tagTab = _index;
        // Re-read on every call, so each tab switch or refresh shows the manager's latest data.
        curHomeReBulidInfo = GameCenter.goblinTreasureMng.CurHomeReBulidInfo;
        // Exactly one rebuild entry is expected. Any other count logs an error and skips the
        // header; an empty list also skips the tab fill below, which indexes [0].
        if (curHomeReBulidInfo.HomeReBulidList.Count == 1)
        {
            if (desLab != null)
            {
                desLab.text = this.curHomeReBulidInfo.Des;
            }
            if (activityTimeLab != null && activeFinishedLab != null)
            {
                activityTimeLab.gameObject.SetActive(false);
                activeFinishedLab.SetActive(false);
                // Remaining time is end minus now. HasEnd 1000 and CurTime 940 give 60, so the
                // timer starts from 60; a value of 0 or less shows the finished label straight
                // away.
                int cutDownTime = this.curHomeReBulidInfo.HasEnd - GameCenter.mainPlayerMng.CurTime;
                if (cutDownTime > 0)
                {
                    activityTimeLab.gameObject.SetActive(true);
                    activityTimeLab.StartIntervalTimer(cutDownTime);
                    // When the countdown runs out, the timer label is swapped for the finished
                    // label.
                    activityTimeLab.onTimeOut = delegate(GameObject x)
                    {
                        activityTimeLab.gameObject.SetActive(false);
                        activeFinishedLab.SetActive(true);
                    };
                }
                else
                {
                    activityTimeLab.gameObject.SetActive(false);
                    activeFinishedLab.SetActive(true);
                }
            }

            if (enterDisappearTimerLab != null)
            {
                // Same subtraction against HasClose; when the result is 0 or less, this label's
                // active state is left unchanged.
                int disapperTime = this.curHomeReBulidInfo.HasClose - GameCenter.mainPlayerMng.CurTime;
                if (disapperTime > 0)
                {
                    enterDisappearTimerLab.gameObject.SetActive(true);
                    enterDisappearTimerLab.StartIntervalTimer(disapperTime);
                    enterDisappearTimerLab.onTimeOut = delegate(GameObject x)
                    {
                        activityTimeLab.gameObject.SetActive(false);
                    }; 
                }
            }

            // personalDes is shown on every tab, while the other two descriptions follow the
            // selected index.
            if (personalDes != null)
            {
                personalDes.SetActive(true);
            }
            if (fullSuitDes != null)
            {
                fullSuitDes.SetActive(_index == 1);
            }
            if (rankDes != null)
            {
                rankDes.SetActive(_index == 2);
            }

            if (personalNumLab != null)
            {
                personalNumLab.text = this.curHomeReBulidInfo.HomeReBulidList[0].own_point.ToString();
            }
            if (fullSuitNumLab != null)
            {
                fullSuitNumLab.text = this.curHomeReBulidInfo.HomeReBulidList[0].all_point.ToString();
            }
            if (rankNumLab != null && unrankNum != null)
            {
                act_recharge_ranklist_des curLoginUserRank = null;
                // Scans the whole rank list for the main player's server ID. The loop does not
                // break, so a duplicate uid leaves the last match.
                for (int i = 0; i < this.curHomeReBulidInfo.HomeReBulidList[0].rank_list.Count; i++)
                {
                    if (curHomeReBulidInfo.HomeReBulidList[0].rank_list[i].uid == GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID)
                    {
                        curLoginUserRank = curHomeReBulidInfo.HomeReBulidList[0].rank_list[i];
                    }
                }
                // A ranked player sees the rank number; otherwise the unranked marker takes its
                // place.
                if (curLoginUserRank != null)
                {
                    rankNumLab.gameObject.SetActive(true);
                    unrankNum.SetActive(false);
                    rankNumLab.text = curLoginUserRank.rank.ToString();
                }
                else
                {
                    rankNumLab.gameObject.SetActive(false);
                    unrankNum.SetActive(true);
                }
            }

            if (needdesLab != null)
            {
                // Text config entry 250 holds a template whose #0# placeholder is replaced by the
                // first entry's need value.
                needdesLab.text = ConfigMng.Instance.GetTextReplaceConfigRef(250).textReplace.Replace("#0#", curHomeReBulidInfo.HomeReBulidList[0].need.ToString());
            }

        }
        else
        {
            Debug.LogError("长度有问题！！！");
            if (curHomeReBulidInfo.HomeReBulidList.Count == 0)
            {
                return;
            }
        }

        // Reached with one entry, or with several after the error log. Any index outside 0 to 2
        // fills nothing.
        switch (_index)
        {
            case 0:
                PersonalFillInfo();
                break;
            case 1:
                FullSuitFillInfo();
                break;
            case 2:
                RankingFillInfo();
                break;
            default:
                break;
        }
    }

    void PersonalFillInfo()
    {
        // Hides every pooled row first, so rows beyond the new list's length stay hidden.
        for (int i = 0; i < personalList.Count; i++)
        {
            personalList[i].gameObject.SetActive(false);
        }

        List<act_recharge_own_des> _own_list = curHomeReBulidInfo.HomeReBulidList[0].own_list;
        // Sorts own_list in place before rows are assigned, ascending by can_own and then by
        // own_id.
        _own_list.Sort(PersonalCompare.Instance);
        for (int i = 0; i < _own_list.Count; i++)
        {
            // Reuses the row at index i if one exists; otherwise clones personalPrefab under the
            // grid and adds it to the pool.
            if (personalList.Count > i)
            {
                personalList[i].gameObject.SetActive(true);
                personalList[i].SetData(_own_list[i]);
            }
            else
            {
                SinglePersonalItem item = personalPrefab.CreatNew(personalPoint.transform);
                item.gameObject.SetActive(true);
                item.SetData(_own_list[i]);
                personalList.Add(item);
            }
        }

        if (personalScroll != null)
        {
            // Resets the scroll position near its start, so a refilled list is not left scrolled
            // partway.
            personalScroll.SetDragAmount(0, 0.001f, false);
        }
        if (personalPoint != null)
        {
            // Reposition lays out the grid after rows were activated or added.
            personalPoint.Reposition();
        }
    }

    void FullSuitFillInfo()
    {
        for (int i = 0; i < fullSuitList.Count; i++)
        {
            fullSuitList[i].gameObject.SetActive(false);
        }

        List<act_recharge_total_des> _own_list = curHomeReBulidInfo.HomeReBulidList[0].total_list;
        // Ascending can_all puts 0 first. SingleFullSuitItem shows the get button for 0,
        // unFinished for 1 and finishedObj for 2, so claimable rewards come to the top.
        _own_list.Sort(FullSuitCompare.Instance);
        for (int i = 0; i < _own_list.Count; i++)
        {
            if (fullSuitList.Count > i)
            {
                fullSuitList[i].gameObject.SetActive(true);
                fullSuitList[i].SetData(_own_list[i]);
            }
            else
            {
                SingleFullSuitItem item = fullSuitPrefab.CreatNew(fullSuitPoint.transform);
                item.gameObject.SetActive(true);
                item.SetData(_own_list[i]);
                fullSuitList.Add(item);
            }
        }
        if (fullSuitScroll != null)
        {
            fullSuitScroll.SetDragAmount(0, 0.001f, false);
        }
        if (fullSuitPoint != null)
        {
            fullSuitPoint.Reposition();
        }
    }

    void RankingFillInfo()
    {
        for (int i = 0; i < rankList.Count; i++)
        {
            rankList[i].gameObject.SetActive(false);
        }

        // Ranking rows keep the order the list already has; unlike the other tabs, no sort is
        // applied.
        List<act_recharge_ranklist_des> _own_list = curHomeReBulidInfo.HomeReBulidList[0].rank_list;
        for (int i = 0; i < _own_list.Count; i++)
        {
            if (rankList.Count > i)
            {
                rankList[i].gameObject.SetActive(true);
                rankList[i].SetData(_own_list[i]);
            }
            else
            {
                SingleRankingItem item = rankPrefab.CreatNew(rankPoint.transform);
                item.gameObject.SetActive(true);
                item.SetData(_own_list[i]);
                rankList.Add(item);
            }
        }

        if (rankScroll != null)
        {
            rankScroll.SetDragAmount(0, 0.001f, false);
        }
        if (rankPoint != null)
        {
            rankPoint.Reposition();
        }
    }
    #endregion

    #region Compare
    /// <summary>
    /// Singleton comparer ordering personal entries by can_own, then own_id, both ascending. For
    /// example, (can_own 0, own_id 5) sorts before (can_own 1, own_id 2), and equal can_own falls
    /// back to own_id.
    /// </summary>
    public class PersonalCompare : IComparer<act_recharge_own_des>
    {
        static PersonalCompare instance;
        public static PersonalCompare Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PersonalCompare();
                }
                return instance;
            }
        }

        /// <summary>
        /// If either entry is null, it logs and returns 0, treating the pair as equal so the sort
        /// carries on.
        /// </summary>
        public int Compare(act_recharge_own_des _x, act_recharge_own_des _y)
        {
            if (_x != null && _y != null)
            {
                int flag = _x.can_own.CompareTo(_y.can_own);
                if (flag != 0)
                {
                    return flag;
                }
                else 
                {
                    flag = _x.own_id.CompareTo(_y.own_id);
                    if (flag != 0)
                    {
                        return flag;
                    }
                    else { return 0; } 
                }
            }
            else 
            {
                Debug.LogError("比较数据为空，比较失败");
                return 0;
            }
        }
    }
    #endregion

    #region Compare
    /// <summary>
    /// Singleton comparer giving fullSuit entries the same ordering, by can_all and then all_id,
    /// with the same null handling.
    /// </summary>
    public class FullSuitCompare : IComparer<act_recharge_total_des>
    {
        static FullSuitCompare instance;
        public static FullSuitCompare Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new FullSuitCompare();
                }
                return instance;
            }
        }

        public int Compare(act_recharge_total_des _x, act_recharge_total_des _y)
        {
            if (_x != null && _y != null)
            {
                int flag = _x.can_all.CompareTo(_y.can_all);
                if (flag != 0)
                {
                    return flag;
                }
                else
                {
                    flag = _x.all_id.CompareTo(_y.all_id);
                    if (flag != 0)
                    {
                        return flag;
                    }
                    else { return 0; }
                }
            }
            else
            {
                Debug.LogError("比较数据为空，比较失败");
                return 0;
            }
        }
    }
    #endregion
}
