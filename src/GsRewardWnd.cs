/*
 * Lists combat-power sprint reward rows and shows the activity countdown. Data is requested once,
 * in Awake, and opening only starts the countdown and rebuilds the list. Later rebuilds come from
 * the manager's GS update and claim events. Rows are EquipHeroItem clones stored in allItems by
 * their index in the sorted gsRewardInfoList and reused on each rebuild. No row is hidden between
 * rebuilds; SetData only switches widgets inside a row. The panel is then moved by the first
 * claimable reward's index.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 战力冲刺
/// </summary>
public class GsRewardWnd : GUIBase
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

    #endregion

    #region protcted 成员

    /// <summary>
    /// panel的本地坐标值
    /// </summary>
    protected Vector3 panelLocalPosition;

    protected float panelValue;
    /// <summary>
    /// 奖励类型
    /// </summary>
    public RewardSystemType rewardType;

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
        // The request is sent once per window instance, not on every open. Later data arrives only
        // through the update events bound in HandEvent.
        GameCenter.commonHeroEquipMng.C2S_ReqGsRewardInfo();
        // Starting panel position, kept so later offsets are measured from it.
        panelLocalPosition = panel.transform.localPosition;
        if (timeLab == null)
        {
            Debug.LogError("战力冲刺界面timeLab预制引用丢失");
        }
        if (view == null)
        {
            Debug.LogError("战力冲刺界面view预制引用丢失");
        }
        if (panel == null)
        {
            Debug.LogError("战力冲刺界面panel预制引用丢失");
        }
        if (grid == null)
        {
            Debug.LogError("战力冲刺界面grid预制引用丢失");
        }
        if (prefab == null)
        {
            Debug.LogError("战力冲刺界面prefab预制引用丢失");
        }
        if (rewardType != RewardSystemType.Gs)
        {
            Debug.LogError("战力冲刺界面rewardType预制引用丢失");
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
            // Removing each handler before adding it keeps exactly one subscription per event,
            // however many times binding runs.
            GameCenter.commonHeroEquipMng.OnGSRewardUpdate -= Refresh;
            GameCenter.commonHeroEquipMng.OnReceiveGSUpdate -= Refresh;

            GameCenter.commonHeroEquipMng.OnGSRewardUpdate += Refresh;
            GameCenter.commonHeroEquipMng.OnReceiveGSUpdate += Refresh;
        }
        else
        {
            GameCenter.commonHeroEquipMng.OnGSRewardUpdate -= Refresh;
            GameCenter.commonHeroEquipMng.OnReceiveGSUpdate -= Refresh;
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
            // A positive activity time starts the countdown, and the label hides itself when it
            // runs out. Otherwise the label hides at once.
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
        RefreshList();
        SetPaneloffset();
    }

    private void RefreshList()
    {

        // The manager's list is sorted in place, so allItems[i] always shows the i-th entry in
        // sorted order.
        GameCenter.commonHeroEquipMng.gsRewardInfoList.Sort(GSRewardComparer.Instance);
        List<GSRewardInfo> data = GameCenter.commonHeroEquipMng.gsRewardInfoList;
        for (int i = 0; i < data.Count; i++)
        {
            if (!allItems.ContainsKey(i))
            {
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
        // Runs once here and again in Refresh, giving the same offset both times.
        SetPaneloffset();
    }

    /// <summary>
    /// 创建实体
    /// </summary>
    public EquipHeroItem CreateNew(GSRewardInfo _info, Transform _parent)
    {
        EquipHeroItem item = Instantiate(prefab);
        // Local position and scale are reset after reparenting, since Unity keeps the world
        // transform when the parent changes.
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
        // Any rewardType other than Gs leaves the panel where it is.
        if (rewardType == RewardSystemType.Gs)
        {
            int offsetIndex = GameCenter.commonHeroEquipMng.UpdateFirstRewardCanGet(rewardType);
            if (offsetIndex != 0 && offsetIndex > 1)
            {
                // The threshold is the GS config table's row count minus two; for example 10 rows
                // give 8. Below it, the shift is panelDiffValue × (offsetIndex − 1); for example
                // diff 100 and index 4 give 300 and clip y −424. At or above it the view jumps to
                // the bottom.
                if (offsetIndex < ConfigMng.Instance.GetGSRewardRefTable().Count - 2)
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
    }
    #endregion
}
