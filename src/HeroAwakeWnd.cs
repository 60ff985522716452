/*
 * Lists hero star-awakening reward rows and shows the activity countdown. Data is requested once,
 * in Awake, and opening starts the countdown and rebuilds the list. The manager's hero update and
 * claim events also rebuild it. Refresh sorts the manager's heroAwakeInfoList, then reuses or
 * creates one EquipHeroItem per index in allItems, lays out the grid and moves the panel. No row
 * is hidden during a rebuild, so a row's visibility is whatever its prefab and SetData leave.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 佣兵升星
/// </summary>
public class HeroAwakeWnd : GUIBase
{
    #region public 成员

    /// <summary>
    /// 活动倒计时结束的提示
    /// </summary>
    public UITimer timeLab;

    public UIScrollView view;

    public UIPanel panel;

    public float panelDiffValue;

    /// <summary>
    /// 父对象
    /// </summary>
    public UIGrid grid;
    /// <summary>
    /// 预制
    /// </summary>
    public EquipHeroItem prefab;

    /// <summary>
    /// 奖励类型
    /// </summary>
    public RewardSystemType rewardType;

    #endregion

    #region protcted 成员

    /// <summary>
    /// panel的本地坐标值
    /// </summary>
    protected Vector3 panelLocalPosition;

    /// <summary>
    /// 所有格子
    /// </summary>
    private Dictionary<int, EquipHeroItem> allItems = new Dictionary<int, EquipHeroItem>();

    #endregion

    #region MonoBehaviour

    private void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;
        // The request is sent once per instance, before the reference checks below. Fresh data
        // then arrives through the update events.
        GameCenter.commonHeroEquipMng.C2S_ReqHeroStarInfo();
        // Baseline position for SetPaneloffset, so offsets don't stack on each other.
        panelLocalPosition = panel.transform.localPosition;
        if (timeLab == null)
        {
            Debug.LogError("佣兵星级界面timeLab预制引用丢失");
        }
        if (view == null)
        {
            Debug.LogError("佣兵星级界面view预制引用丢失");
        }
        if (panel == null)
        {
            Debug.LogError("佣兵星级界面panel预制引用丢失");
        }
        if (grid == null)
        {
            Debug.LogError("佣兵星级界面grid预制引用丢失");
        }
        if (prefab == null)
        {
            Debug.LogError("佣兵星级界面prefab预制引用丢失");
        }
        // SetPaneloffset passes rewardType to the manager, so this window expects HeroAwake.
        if (rewardType != RewardSystemType.HeroAwake)
        {
            Debug.LogError("佣兵星级界面rewardType预制引用丢失");
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        RefTimes();
        Refresh();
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
            // Each handler is removed before it is added, so repeated binding still leaves a
            // single subscription.
            GameCenter.commonHeroEquipMng.OnHeroAwakeUpdate -= Refresh;
            GameCenter.commonHeroEquipMng.OnReceiveHeroUpdate -= Refresh;

            GameCenter.commonHeroEquipMng.OnHeroAwakeUpdate += Refresh;
            GameCenter.commonHeroEquipMng.OnReceiveHeroUpdate += Refresh;
        }
        else
        {
            GameCenter.commonHeroEquipMng.OnHeroAwakeUpdate -= Refresh;
            GameCenter.commonHeroEquipMng.OnReceiveHeroUpdate -= Refresh;
        }
    }

    /// <summary>
    /// 刷新倒计时
    /// </summary>
    private void RefTimes()
    {
        if (timeLab != null)
        {
            timeLab.gameObject.SetActive(true);
            // A positive time starts the countdown, which hides the label when it ends. Zero or
            // less hides the label right away.
            if (GameCenter.commonHeroEquipMng.ActivitiesTimes > 0)
            {
                timeLab.StartIntervalTimer(GameCenter.commonHeroEquipMng.ActivitiesTimes);
                timeLab.onTimeOut = delegate (GameObject x)
                {
                    timeLab.gameObject.SetActive(false);
                };
            }
            else
            {
                timeLab.gameObject.SetActive(false);
            }
        }
    }

    private void Refresh()
    {
        // The shared list is sorted in place. Index i in allItems then always shows the i-th
        // reward in sorted order.
        GameCenter.commonHeroEquipMng.heroAwakeInfoList.Sort(HeroAwakeComparer.Instance);
        List<HeroAwakeRewardInfo> data = GameCenter.commonHeroEquipMng.heroAwakeInfoList;
        for (int i = 0; i < data.Count; i++)
        {
            if (!allItems.ContainsKey(i))
            {
                // A new row is filled as soon as it is created. Existing rows are filled again
                // with the entry now at their index.
                EquipHeroItem item = CreateNew(data[i], grid.transform);
                item.SetData(data[i]);
                allItems.Add(i, item);
            }
            else
            {
                allItems[i].SetData(data[i]);
            }
        }

        if (grid != null)
        {
            grid.Reposition();
        }
        // Runs after Reposition, so the offset applies to the grid as it is now laid out.
        SetPaneloffset();
    }

    /// <summary>
    /// 创建实体
    /// </summary>
    public EquipHeroItem CreateNew(HeroAwakeRewardInfo _info, Transform _parent)
    {
        EquipHeroItem item = Instantiate(prefab);
        // Unity keeps the world transform on reparent, so local position and scale are reset to
        // fit the grid.
        item.transform.parent = _parent;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        item.gameObject.SetActive(true);
        return item;
    }


    /// <summary>
    /// 设置panel偏移
    /// </summary>
    private void SetPaneloffset()
    {
        int offsetIndex = GameCenter.commonHeroEquipMng.UpdateFirstRewardCanGet(rewardType);
        if (offsetIndex != 0 && offsetIndex > 1)
        {
            // The threshold is the hero star config table's row count minus two; for example 12
            // rows give 10. Below it the panel shifts by panelDiffValue × (offsetIndex − 1); for
            // example diff 120 and index 3 give 240 and clip y −364. At or above it the view jumps
            // to the bottom.
            if (offsetIndex < ConfigMng.Instance.GetHeroStarRewardRefTable().Count - 2)
            {
                float value = panelDiffValue * (offsetIndex - 1);
                if (panel != null)
                {
                    panel.clipOffset = new Vector2(0, -124 - value);
                    panel.transform.localPosition = new Vector3(panelLocalPosition.x, panelLocalPosition.y + value, panelLocalPosition.z);
                }

            }
            else
            {
                if (view != null)
                {
                    //拖动到最下方
                    if (view.shouldMoveVertically)
                    {
                        view.SetDragAmount(0.01f, 1f, false);
                    }
                }
            }
        }
    }
    #endregion
}
