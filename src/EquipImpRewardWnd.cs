/*
 * Lists equipment-improvement reward rows and shows the activity countdown. On open it asks
 * commonHeroEquipMng for data, starts the countdown and rebuilds the list, and the manager's
 * update and claim events call Refresh again. Rows are EquipHeroItem clones kept in allItems by
 * their position in the sorted equipImpInfoList. Each rebuild hides every row, then reuses or
 * creates one per entry and lets SetData decide which rows reappear. Last, the scroll panel is
 * moved using the index of the first claimable reward.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 装备提升
/// </summary>
public class EquipImpRewardWnd : GUIBase
{

    #region public 成员

    /// <summary>
    /// 活动倒计时结束的提示
    /// </summary>
    public UITimer timeLab;

    public UIScrollView view;

    public UIPanel panel;

    /// <summary>
    /// Distance multiplied by the row offset in SetPaneloffset.
    /// </summary>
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

    protected float panelValue;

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
        // The starting panel position is cached so each offset is measured from it and does not
        // stack on the previous offset.
        panelLocalPosition = panel.transform.localPosition;
        if (timeLab == null)
        {
            Debug.LogError("装备提升界面timeLab预制引用丢失");
        }
        if (view == null)
        {
            Debug.LogError("装备提升界面view预制引用丢失");
        }
        if (panel == null)
        {
            Debug.LogError("装备提升界面panel预制引用丢失");
        }
        if (grid == null)
        {
            Debug.LogError("装备提升界面grid预制引用丢失");
        }
        if (prefab == null)
        {
            Debug.LogError("装备提升界面prefab预制引用丢失");
        }
        // SetPaneloffset passes rewardType to the manager, so it has to be EquipImp here.
        if (rewardType != RewardSystemType.EquipImp)
        {
            Debug.LogError("装备提升界面rewardType预制引用丢失");
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // The request goes out first, then Refresh runs on whatever list the manager already
        // holds. If the manager raises OnEquipImpUpdate later, the list is rebuilt again.
        GameCenter.commonHeroEquipMng.C2S_ReqEquipImpInfo();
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
            // Handlers are removed before being added, so binding more than once still leaves
            // exactly one subscription for each event.
            GameCenter.commonHeroEquipMng.OnEquipImpUpdate -= Refresh;
            GameCenter.commonHeroEquipMng.OnReceiveEquipeUpdate -= Refresh;

            GameCenter.commonHeroEquipMng.OnEquipImpUpdate += Refresh;
            GameCenter.commonHeroEquipMng.OnReceiveEquipeUpdate += Refresh;
        }
        else
        {
            GameCenter.commonHeroEquipMng.OnEquipImpUpdate -= Refresh;
            GameCenter.commonHeroEquipMng.OnReceiveEquipeUpdate -= Refresh;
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
            // A positive time starts the countdown, and the label hides itself when the countdown
            // ends. Zero or less hides the label at once.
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
        // The sort reorders the manager's own list in place, so row index i always matches sorted
        // position i.
        GameCenter.commonHeroEquipMng.equipImpInfoList.Sort(EquipImpComparer.Instance);
        List<EquipImpRewardInfo> data = GameCenter.commonHeroEquipMng.equipImpInfoList;
        // Every row is hidden first, so rows past the current data count stay hidden. SetData then
        // sets visibility again for every row it fills.
        HideItems();
        for (int i = 0; i < data.Count; i++)
        {
            if (!allItems.ContainsKey(i))
            {
                // A new row is filled right after it is created. Existing rows are filled again
                // with whatever entry now sits at their index.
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

        // Refresh calls SetPaneloffset again after this, so the offset is applied twice per
        // refresh with the same result.
        SetPaneloffset();
    }

    /// <summary>
    /// 创建实体
    /// </summary>
    public EquipHeroItem CreateNew(EquipImpRewardInfo _info, Transform _parent)
    {
        // After reparenting, the local position and scale are reset because Unity keeps the world
        // transform when parent changes.
        EquipHeroItem item = Instantiate(prefab);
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
            // The threshold is the config table's row count divided by three (integer division)
            // minus two; for example 30 rows give 8. Below it, the panel moves up by
            // panelDiffValue × (offsetIndex − 2) and the clip offset moves the opposite way, which
            // scrolls the content. Example: diff 120 and index 5 give 360, so clip y becomes −484.
            // At or above the threshold the view jumps to the bottom instead.
            if (offsetIndex < ConfigMng.Instance.GetEquipImpRewardRefTable().Count / 3 - 2)
            {
                float value = panelDiffValue * (offsetIndex - 2);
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

    /// <summary>
    /// 隐藏物品
    /// </summary>
    private void HideItems()
    {
        // Reading allItems[i] relies on keys running 0 to Count−1, which holds because rows are
        // only ever added in index order.
        for (int i = 0; i < allItems.Count; i++)
        {
            if (allItems[i] != null)
            {
                allItems[i].gameObject.SetActive(false);
            }
        }
    }

    #endregion
}
