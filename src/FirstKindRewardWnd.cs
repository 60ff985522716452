/*
 * Positions the scroll panel for the seven-day login and level reward windows; it holds no rows of
 * its own. On open it requests server data for the online-reward type only, then works out the
 * offset. The reward manager's seven-day, level and online events run the offset again, and both
 * Refresh overloads only call SetPaneloffset. The offset uses commonRewardMng's first-claimable
 * index together with a fixed row count per reward type.
 */
using UnityEngine;

/// <summary>
/// 7日登陆奖励、等级奖励
/// </summary>
public class FirstKindRewardWnd : GUIBase
{

    #region public 成员

    public UIScrollView view;

    public UIPanel panel;

    public float panelDiffValue;

    public RewardSystemType rewardType;

    #endregion

    #region protcted 成员

    /// <summary>
    /// panel的本地坐标值
    /// </summary>
    protected Vector3 panelLocalPosition;

    #endregion

    #region MonoBehaviour

    private void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;
        // Baseline panel position, so each offset is measured from the start and does not
        // accumulate.
        panelLocalPosition = panel.transform.localPosition;
        if (view == null)
        {
            Debug.LogError("七日登陆、等级奖励view预制引用丢失");
        }
        if (panel == null)
        {
            Debug.LogError("七日登陆、等级奖励panel预制引用丢失");
        }
    }

    private void OnEnable()
    {

    }

    private void OnDisable()
    {
        // Disabling also drops the three handlers, so a disabled window stops reacting even before
        // HandEvent(false) runs.
        GameCenter.commonRewardMng.GetSevenDaysSuccessEvent -= Refresh;
        GameCenter.commonRewardMng.GetPlayerLevelSuccessEvent -= Refresh;
        GameCenter.commonRewardMng.GetOnlineDataEvent -= Refresh;
    }

    protected override void OnOpen()
    {
        // Only the online-reward type asks the server for data here. The other types use what the
        // manager already holds.
        if (rewardType == RewardSystemType.OnlineReward)
        {
            GameCenter.commonRewardMng.C2S_AskServerData(RewardSystemType.OnlineReward);
        }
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
            GameCenter.commonRewardMng.GetSevenDaysSuccessEvent += Refresh;
            GameCenter.commonRewardMng.GetPlayerLevelSuccessEvent += Refresh;
            GameCenter.commonRewardMng.GetOnlineDataEvent += Refresh;
        }
        else
        {
            GameCenter.commonRewardMng.GetSevenDaysSuccessEvent -= Refresh;
            GameCenter.commonRewardMng.GetPlayerLevelSuccessEvent -= Refresh;
            GameCenter.commonRewardMng.GetOnlineDataEvent -= Refresh;
        }
    }

    private void Refresh()
    {
        SetPaneloffset();
    }

    /// <summary>
    /// 刷新领取某项成功后的具体信息 _info 已领取项
    /// </summary>
    /// <param name="_info"></param>
    public void Refresh(CommonRewardInfoBase _info)
    {
        // The claimed item passed in is not used. Any successful claim just moves the panel again.
        SetPaneloffset();
    }

    /// <summary>
    /// 设置panel某项后，目前处于第几项
    /// </summary>
    public void SetPaneloffset()
    {
     
        //剩余天数有效信息个数
        int offsetIndex = GameCenter.commonRewardMng.UpdateFirstRewardCanGet(rewardType);

        //总个数
        int totalCount = 5;

        // Level rewards count 7 rows and every other type counts 5. The row count sets where
        // moving the panel gives way to jumping to the bottom.
        if (rewardType == RewardSystemType.PlayerLevelReward)
        {
            totalCount = 7;
        }
        if (offsetIndex > 1)
        {
            //大于1是因为加载时默认为了5个，
            if (offsetIndex < totalCount)
            {
                // Offsets start at index 2 and shift by (offsetIndex − 1) rows. Example: diff 100
                // and index 3 give 200, so clip y is −324 and the panel rises 200. An index at or
                // above totalCount jumps to the bottom instead.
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
