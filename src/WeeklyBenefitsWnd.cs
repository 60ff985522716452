/*
 * Lists weekly benefit tasks in a sub-window, sorted by claim state. On enable it takes the
 * manager's current WeeklyBenefitsInfo, subscribes to the manager's and the info's update events,
 * and redraws; on disable it drops both subscriptions. Each refresh first moves the info
 * subscription to whatever info the manager now holds. It then copies the tasks, sorts them, and
 * fills one WeeklyBenefitsItemUI row per position, cloning rows from the prefab only for positions
 * not seen before.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

public class WeeklyBenefitsWnd : SubWnd
{
    public UILabel activityTime;                         //活动时间
    protected WeeklyBenefitsInfo curWeeklyBenefitsInfo;
    public WeeklyBenefitsItemUI prefab;
    public UIGrid grid;
    public UILabel des;
    protected List<gm_act_week_task_des> getList = new List<gm_act_week_task_des>();
    Dictionary<int, WeeklyBenefitsItemUI> allItems = new Dictionary<int, WeeklyBenefitsItemUI>();

    /// <summary>
    /// Orders tasks by state ascending: 0 (unclaimed) first, then 1 (not claimable), then 2
    /// (claimed). Nothing breaks ties, and List.Sort is not stable, so tasks with equal state may
    /// change order between refreshes.
    /// </summary>
    public class WeeklyBenefitsComparer : IComparer<gm_act_week_task_des>
    {
        /// <summary>
        /// Created on first access and shared by every sort.
        /// </summary>
        private static WeeklyBenefitsComparer instance;
        private WeeklyBenefitsComparer() { }

        public static WeeklyBenefitsComparer Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new WeeklyBenefitsComparer();
                }
                return instance;
            }
        }

        public int Compare(gm_act_week_task_des _x, gm_act_week_task_des _y)
        {
            // A null entry logs an error and counts as equal.
            if (_x == null || _y == null)
            {
                Debug.LogError("排序失败");
                return 0;
            }
            if (_x != null && _y != null)
            {
                int result = _x.state.CompareTo(_y.state);

                if (result != 0)
                {
                    return result;
                }


                return result;
            }

            return 0;
        }
    }

    void Awake()
    {
        curWeeklyBenefitsInfo = GameCenter.rechargeRewardMng.CurWeeklyBenefitsInfo;
    }

    /// <summary>
    /// Subscribing and refreshing on enable redraws the list every time the window is shown, using
    /// the manager's current info.
    /// </summary>
    protected void OnEnable()
    {
        curWeeklyBenefitsInfo = GameCenter.rechargeRewardMng.CurWeeklyBenefitsInfo;
        GameCenter.rechargeRewardMng.OnWeeklyBenefitsInfo+=Refresh;
        if (curWeeklyBenefitsInfo != null)
        {
            curWeeklyBenefitsInfo.OnWeeklyBenefitsDate += Refresh;
            Refresh();
        }
    }

    protected void OnDisable()
    {
        GameCenter.rechargeRewardMng.OnWeeklyBenefitsInfo -= Refresh;
        if (curWeeklyBenefitsInfo != null)
        {
            curWeeklyBenefitsInfo.OnWeeklyBenefitsDate -= Refresh;
        }
    }

    void Refresh()
    {
        WeeklyBenefitsInfo info = GameCenter.rechargeRewardMng.CurWeeklyBenefitsInfo;
        // If the manager has replaced its info object, the handler moves from the old info's event
        // to the new one so later updates still redraw. For example, old A and new B unsubscribes
        // from A and subscribes to B. A new null unsubscribes from A and stops.
        if (info != curWeeklyBenefitsInfo)
        {
            if (curWeeklyBenefitsInfo != null)
            {
                curWeeklyBenefitsInfo.OnWeeklyBenefitsDate -= Refresh;
            }
            curWeeklyBenefitsInfo = info;
            if (curWeeklyBenefitsInfo != null)
            {
                curWeeklyBenefitsInfo.OnWeeklyBenefitsDate += Refresh;
            }
        }
        if (curWeeklyBenefitsInfo == null)
        {
            return;
        }
        RefreshList();
    }
    void RefreshList()
    {
        if (curWeeklyBenefitsInfo.HasStart != 0)
        {
            // Sorting a copy leaves the info's own list order untouched.
            getList.Clear();
            for (int i = 0; i < curWeeklyBenefitsInfo.WeeklyBenefitsList.Count; i++)
            {
                getList.Add(curWeeklyBenefitsInfo.WeeklyBenefitsList[i]);
            }

            getList.Sort(WeeklyBenefitsComparer.Instance);

            if (des != null)
            {
                des.text = curWeeklyBenefitsInfo.Des;
            }

            activityTime.text = curWeeklyBenefitsInfo.StartTime+" ~ " + curWeeklyBenefitsInfo.EndTime;

            for (int i = 0; i < getList.Count; ++i)
            {
                if (!allItems.ContainsKey(i))
                {
                    WeeklyBenefitsItemUI item = CreateNew(getList[i], grid.transform);
                    item.SetData(getList[i]);
                    allItems.Add(i, item);
                }
                else
                {
                    // Row i shows the i-th task after sorting, so a row can show a different task
                    // once states change.
                    allItems[i].SetData(getList[i]);
                    allItems[i].gameObject.SetActive(true);
                }
            }

            if (grid != null)
            {
                // A single reposition after all rows are filled lays them out in sorted order.
                grid.Reposition();
            }

        }

    }

    /// <summary>
    /// Clones the prefab under _parent with zero local position and unit scale, then activates it.
    /// The caller fills it with SetData.
    /// </summary>
    public WeeklyBenefitsItemUI CreateNew(gm_act_week_task_des _info, Transform _parent)
    {
        WeeklyBenefitsItemUI _item = GameObject.Instantiate(prefab) as WeeklyBenefitsItemUI;
        _item.transform.parent = _parent;
        _item.transform.localPosition = Vector3.zero;
        _item.transform.localScale = Vector3.one;
        _item.gameObject.SetActive(true);
        return _item;
    }
}
