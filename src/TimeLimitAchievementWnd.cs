/*
 * Shows a limited-time achievement event from goblinTreasureMng.CurLimitAchieveInfo: description,
 * start~end dates, a left achievement list and a right ranking list, switched by three toggles.
 * Toggle 0 lists day_list followed by own_list, toggle 1 lists total_list, and toggle 2 hides the
 * scroll view and shows the ranking part. Refresh runs on open and on each OnLimitAchieveEvent
 * while HandEvent(true) has it bound, and it also recomputes two red dots. Rows on both sides are
 * pooled by index and cloned from template items. Only the first LimitAchievementList entry is
 * read.
 */
using System.Collections.Generic;
using st.net.NetBase;
using UnityEngine;

public class TimeLimitAchievementWnd : SubWnd {
    public UILabel activeDesLab;
    public UILabel activeTimeLab;
    public UIScrollView view;
    public GameObject rightPart;
    public UIGrid itemPoint;
    public UIGrid rightitemPoint;
    public SingleLeftPartiIem singleLeftItem;
    public SingleRightPartiIem singleRightItem;

    /// <summary>
    /// Event data cached from the manager; Refresh reloads it each time, and InstantiateAchieveList
    /// loads it itself if it is still null.
    /// </summary>
    protected LimitAchievementInfo curLimitAchieveInfo;
    /// <summary>
    /// Left rows shared by toggles 0 and 1: the same pooled rows are refilled with day/own entries
    /// or with total entries.
    /// </summary>
    protected List<SingleLeftPartiIem> leftTogcollection = new List<SingleLeftPartiIem>();
    protected List<SingleRightPartiIem> rightTogcollection = new List<SingleRightPartiIem>();
    /// <summary>
    /// Toggles are read by index: 0 for day/own entries, 1 for total entries, 2 for ranking. The
    /// list-switching code runs only when the array holds exactly three.
    /// </summary>
    public UIToggle[] togColl = new UIToggle[2];
    public GameObject taskRedPoint;
    public GameObject serverceRedPoint;

    private void Awake() {
        // Every toggle routes its click to OnClickTog, which picks the view from the toggle
        // values.
        for (int i = 0; i < togColl.Length; i++)
            UIEventListener.Get(togColl[i].gameObject).onClick = OnClickTog;
    }

    protected override void HandEvent(bool _bind) {
        // Binding and unbinding must pair, or Refresh stays subscribed to the manager event.
        base.HandEvent(_bind);
        if (_bind) {
            GameCenter.goblinTreasureMng.OnLimitAchieveEvent += Refresh;
        } else {
            GameCenter.goblinTreasureMng.OnLimitAchieveEvent -= Refresh;
        }
    }

    protected override void OnOpen() {
        base.OnOpen();
        if (togColl.Length > 0) {
            // Sends a simulated click to the first toggle so it is selected before Refresh reads
            // the toggle values; RequireReceiver makes Unity log an error if nothing on that
            // object handles OnClick.
            togColl[0].SendMessage("OnClick", togColl[0].gameObject, SendMessageOptions.RequireReceiver);
        }
        Refresh();
        
    }

    protected override void OnClose() {
        base.OnClose();
    }

    void Refresh() {
        curLimitAchieveInfo = GameCenter.goblinTreasureMng.CurLimitAchieveInfo;
        // Nothing is drawn until the manager has data; the next OnLimitAchieveEvent runs Refresh
        // again.
        if (curLimitAchieveInfo == null) {
            return;
        }

        if (activeDesLab != null) {
            activeDesLab.text = curLimitAchieveInfo.Des;
        }

        if (activeTimeLab != null) {
            // HasStart and HasEnd are each formatted as a day string and joined with ~.
            activeTimeLab.text = TimeStamp.TimeToDayString(curLimitAchieveInfo.HasStart) + "~" + TimeStamp.TimeToDayString(curLimitAchieveInfo.HasEnd);
        }

        // Hides all left rows. InstantiateAchieveList turns back on only the rows it fills, so
        // with toggle 2 on they stay hidden.
        for (int i = 0; i < leftTogcollection.Count; i++) {
            leftTogcollection[i].gameObject.SetActive(false);
        }

        // This path only switches visibility for toggle 2; the ranking rows are rebuilt only in
        // OnClickTog.
        if (togColl.Length == 3) {
            if (togColl[0].value) {
                InstantiateAchieveList(1);
                view.gameObject.SetActive(true);
                rightPart.SetActive(false);
            }
            if (togColl[1].value) {
                InstantiateAchieveList(2);
                view.gameObject.SetActive(true);
                rightPart.SetActive(false);
            }
            if (togColl[2].value) {
                view.gameObject.SetActive(false);
                rightPart.SetActive(true);
            }
        }


        // 红点提示
        bool taskBool = false;
        bool ServerBool = false;
        // With no achievement entries, the method returns early and the red dots keep their
        // previous state.
        if (curLimitAchieveInfo.LimitAchievementList.Count == 0) {
            return;
        }
        List<limit_achievement_day_des> daylist = curLimitAchieveInfo.LimitAchievementList[0].day_list;
        List<limit_achievement_own_des> ownlist = curLimitAchieveInfo.LimitAchievementList[0].own_list;
        List<limit_achievement_total_des> totallist = curLimitAchieveInfo.LimitAchievementList[0].total_list;

        // The task dot lights when any day entry has can_day 0 or any own entry has can_own 0. The
        // server dot lights when any total entry has can_all 0.
        for (int i = 0; i < daylist.Count; i++) {
            if (!taskBool && daylist[i].can_day == 0) {
                taskBool = true;
                break;
            }
        }

        // The index starts at daylist.Count and is shifted back into ownlist; e.g. 3 day and 2 own
        // entries give i = 3..4, which reads own entries 0..1.
        for (int i = daylist.Count; i < ownlist.Count + daylist.Count; i++) {
            if (!taskBool && ownlist[i - daylist.Count].can_own == 0) {
                taskBool = true;
                break;
            }
        }

        for (int i = 0; i < totallist.Count; i++) {
            if (!ServerBool && totallist[i].can_all == 0) {
                ServerBool = true;
                break;
            }
        }

        if (taskRedPoint != null) {
            taskRedPoint.SetActive(taskBool);
        }

        if (serverceRedPoint != null) {
            serverceRedPoint.SetActive(ServerBool);
        }
    }

    void OnClickTog(GameObject go) {
        // Picks the view from the toggle values rather than from the clicked object. Only toggle 2
        // rebuilds the ranking list.
        if (togColl.Length == 3) {
            if (togColl[0].value) {
                InstantiateAchieveList(1);
                view.gameObject.SetActive(true);
                rightPart.SetActive(false);
            }
            if (togColl[1].value) {
                InstantiateAchieveList(2);
                view.gameObject.SetActive(true);
                rightPart.SetActive(false);
            }
            if (togColl[2].value) {
                view.gameObject.SetActive(false);
                rightPart.SetActive(true);
                IntRankInfoList();
            }
        }
    }

    /// <summary>
    /// _type 1 fills rows 0..day-1 with day entries and the rows after them with own entries; _type
    /// 2 fills rows 0..total-1 with total entries. Any other value leaves every row hidden. When
    /// the pool is short, rows are created from singleLeftItem.
    /// </summary>
    void InstantiateAchieveList(int _type) {
        if (itemPoint == null) {
            Debug.LogError("节点为 null ！！！");
            return;
        }

        for (int i = 0; i < leftTogcollection.Count; i++) {
            leftTogcollection[i].gameObject.SetActive(false);
        }

        if (curLimitAchieveInfo == null) {
            curLimitAchieveInfo = GameCenter.goblinTreasureMng.CurLimitAchieveInfo;
        }
        if (curLimitAchieveInfo == null) {
            return;
        }

        // Requires exactly one LimitAchievementList entry; otherwise it logs an error and leaves
        // all left rows hidden.
        if (curLimitAchieveInfo.LimitAchievementList.Count != 1) {
            Debug.LogError("长度不一致！！！");
            return;
        }
        List<limit_achievement_day_des> daylist = curLimitAchieveInfo.LimitAchievementList[0].day_list;
        List<limit_achievement_own_des> ownlist = curLimitAchieveInfo.LimitAchievementList[0].own_list;
        List<limit_achievement_total_des> totallist = curLimitAchieveInfo.LimitAchievementList[0].total_list;

        switch (_type) {
            case 1:
                for (int i = 0; i < daylist.Count; i++) {
                    // The same pooled row accepts day, own and total entries through SetData, so
                    // switching tabs refills existing rows instead of creating new ones.
                    if (leftTogcollection.Count > i) {
                        leftTogcollection[i].gameObject.SetActive(true);
                        leftTogcollection[i].SetData(daylist[i]);
                    } else {
                        SingleLeftPartiIem _singleLeftItem = singleLeftItem.CreatNew(itemPoint.transform);
                        _singleLeftItem.gameObject.SetActive(true);
                        _singleLeftItem.SetData(daylist[i]);
                        leftTogcollection.Add(_singleLeftItem);
                    }
                }

                // Own rows continue after the day rows; e.g. with 4 day entries, own entry 0 goes
                // to row 4.
                for (int i = daylist.Count; i < ownlist.Count + daylist.Count; i++) {
                    if (leftTogcollection.Count > i) {
                        leftTogcollection[i].gameObject.SetActive(true);
                        leftTogcollection[i].SetData(ownlist[i - daylist.Count]);
                    } else {
                        SingleLeftPartiIem _singleLeftItem = singleLeftItem.CreatNew(itemPoint.transform);
                        _singleLeftItem.gameObject.SetActive(true);
                        _singleLeftItem.SetData(ownlist[i - daylist.Count]);
                        leftTogcollection.Add(_singleLeftItem);
                    }
                }
                break;
            case 2:
                for (int i = 0; i < totallist.Count; i++) {
                    if (leftTogcollection.Count > i) {
                        leftTogcollection[i].gameObject.SetActive(true);
                        leftTogcollection[i].SetData(totallist[i]);
                    } else {
                        SingleLeftPartiIem _singleLeftItem = singleLeftItem.CreatNew(itemPoint.transform);
                        _singleLeftItem.gameObject.SetActive(true);
                        _singleLeftItem.SetData(totallist[i]);
                        leftTogcollection.Add(_singleLeftItem);
                    }
                }
                break;
        }

        // Lays out only the active rows, then sets the scroll view's drag position near its start.
        itemPoint.Reposition();
        if(view != null)
            view.SetDragAmount(0.01f, 0.01f, false);
    }

    void IntRankInfoList() {
        // Ranking entries come from the first LimitAchievementList entry; with no data, the
        // existing right rows are left untouched.
        if (curLimitAchieveInfo == null || curLimitAchieveInfo.LimitAchievementList.Count == 0) {
            return;
        }
        List<limit_achievement_ranking_des> datas = curLimitAchieveInfo.LimitAchievementList[0].rank_list;
        if (rightitemPoint == null) {
            Debug.LogError("节点为 null ！！！");
            return;
        }

        for (int i = 0; i < rightTogcollection.Count; i++) {
            rightTogcollection[i].gameObject.SetActive(false);
        }

        // Reuses right rows by index and clones singleRightItem only when the ranking holds more
        // entries than the pool.
        for (int i = 0; i < datas.Count; i++) {
            if (rightTogcollection.Count > i) {
                rightTogcollection[i].gameObject.SetActive(true);
                rightTogcollection[i].SetData(datas[i]);
            } else {
                SingleRightPartiIem _singleLeftItem = singleRightItem.CreatNew(rightitemPoint.transform);
                _singleLeftItem.gameObject.SetActive(true);
                _singleLeftItem.SetData(datas[i]);
                rightTogcollection.Add(_singleLeftItem);
            }
        }

        rightitemPoint.Reposition();
    }
}
