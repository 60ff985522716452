/*
 * Shows one reward row for any of three reward kinds: hero star awakening, equipment improvement
 * and combat-power sprint. A window calls one of the three SetData overloads. That overload stores
 * the info in its matching protected field, writes the description and fills the reward icon grid
 * through the matching Refresh/RefItem pair. It then switches the claim button, claimed marker and
 * waiting or shortfall widgets on or off from the info's state. Each kind keeps its own icon
 * dictionary keyed by list index, so icons are created once per index and reused later. A click
 * sends a claim request chosen by the serialized type field, so type must name the kind whose
 * SetData filled the row.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 佣兵星级、装备提升、战力冲刺奖励项（预制）
/// </summary>
public class EquipHeroItem : MonoBehaviour {

    #region public 成员

    /// <summary>
    /// 描述
    /// </summary>
    public UILabel des;

    /// <summary>
    /// 可领取按钮
    /// </summary>
    public GameObject receiveBtn;

    /// <summary>
    /// 已领取Sprite
    /// </summary>
    public GameObject hasGot;

    /// <summary>
    /// 等待按钮
    /// </summary>
    public GameObject waitBtn;

    /// <summary>
    /// 战斗力不够
    /// </summary>
    public UILabel gsLab;

    /// <summary>
    /// 格子父对象
    /// </summary>
    public UIGrid grid;

    /// <summary>
    /// 当前奖励类型
    /// </summary>
    public RewardSystemType type;

    #endregion

    #region protected 成员

    /// <summary>
    /// 佣兵升星信息
    /// </summary>
    protected HeroAwakeRewardInfo heroAwakeInfo;

    /// <summary>
    /// 装备提升信息
    /// </summary>
    protected EquipImpRewardInfo equipImpInfo;

    /// <summary>
    /// 战力冲刺信息
    /// </summary>
    protected GSRewardInfo gsRewardInfo;

    #region 物品格子

    /// <summary>
    /// 奖励物品格子
    /// </summary>
    private Dictionary<int, ItemUI> loginItems = new Dictionary<int, ItemUI>();

    /// <summary>
    /// 奖励物品格子
    /// </summary>
    private Dictionary<int, ItemUI> growItems = new Dictionary<int, ItemUI>();

    /// <summary>
    /// 奖励物品格子
    /// </summary>
    private Dictionary<int, ItemUI> gsItems = new Dictionary<int, ItemUI>();

    #endregion

    #endregion

    #region MonoBehaviour

    /// <summary>
    /// Binds the claim handler once, when the instance wakes. Without a receive button the row can
    /// still display rewards but can never send a claim.
    /// </summary>
    private void Awake()
    {
        if (receiveBtn != null)
        {
            UIEventListener.Get(receiveBtn.gameObject).onClick = OnClickGetReward;
        }
        else
        {
            Debug.LogError("佣兵星级、装备提升、战力冲刺领取按钮预制引用丢失");
        }
    }

    #endregion

    #region Public

    /// <summary>
    /// 设置佣兵星级信息
    /// </summary>
    public void SetData(HeroAwakeRewardInfo _info)
    {
        if (_info != null)
        {
            // Kept so the Refresh method and the click handler can read this row's data later.
            heroAwakeInfo = _info;
            if (des != null)
            {
                // The NGUI bold tag is prepended so the description renders in bold.
                des.text = "[b]"+_info.Des;
            }
            // Icons are filled before the state widgets are switched. This refresh only adds icons
            // for indices that don't have one yet.
            RefreshHeroAwake();
            //奖励状态
            if (_info.RewardState == RewardState.CanGet)
            {
                // CanGet shows only the claim button.
                if (receiveBtn != null) { receiveBtn.SetActive(true); }
                if (hasGot != null) { hasGot.SetActive(false); }
                if (waitBtn != null) { waitBtn.SetActive(false); }
            }
            else if (_info.RewardState == RewardState.IsGoted)
            {
                // IsGoted shows only the claimed marker.
                if (receiveBtn != null) { receiveBtn.SetActive(false); }
                if (hasGot != null) { hasGot.SetActive(true); }
                if (waitBtn != null) { waitBtn.SetActive(false); }
            }
            else
            {
                // Any state other than CanGet or IsGoted falls through to showing only the waiting
                // button.
                if (receiveBtn != null) { receiveBtn.SetActive(false); }
                if (hasGot != null) { hasGot.SetActive(false); }
                if (waitBtn != null) { waitBtn.SetActive(true); }
            }
        }
        else
        {
            Debug.LogError("佣兵星级数据为空");
        }

    }

    /// <summary>
    /// 设置装备提升信息
    /// </summary>
    public void SetData(EquipImpRewardInfo _info)
    {
        if (_info != null)
        {
            // Also read by OnClickGetReward to send this row's ID.
            equipImpInfo = _info;
            if (des != null)
            {
                des.text = "[b]" + _info.Des;
            }
            RefreshEquipImp();
            //如果前置不为0,未领取则隐藏 
            if (_info.PreID != 0)
            {
                // A row with a predecessor starts hidden. It becomes visible only if an entry
                // whose ID equals PreID is found in the manager's equipImpInfoList and that entry
                // is already claimed. If no entry is found, the row stays hidden.
                gameObject.SetActive(false);
                var temp = GameCenter.commonHeroEquipMng.equipImpInfoList.Find(y => y.ID == _info.PreID);
                if (temp != null)
                {
                    if (temp.RewardState == RewardState.IsGoted)
                    {
                        gameObject.SetActive(true);
                    }
                    else
                    {
                        gameObject.SetActive(false);
                    }
                }


                // The row's own claimed state then overrides the predecessor check. Once claimed,
                // NextID 0 hides the row and NextID 1 shows it, and any other NextID keeps the
                // predecessor result. Example: the predecessor is claimed and this row is IsGoted
                // with NextID 0, so the row ends hidden.
                if (_info.RewardState == RewardState.IsGoted && _info.NextID == 0)
                {
                    gameObject.SetActive(false);
                }
                else if (_info.RewardState == RewardState.IsGoted && _info.NextID == 1)
                {
                    gameObject.SetActive(true);
                }
            }
            else
            {
                // A row without a predecessor is visible until it has been claimed, then it hides.
                gameObject.SetActive(true);
                if (_info.RewardState == RewardState.IsGoted)
                {
                    gameObject.SetActive(false);
                }
                else
                {
                    gameObject.SetActive(true);
                }
            }



            //奖励状态
            if (_info.RewardState == RewardState.CanGet)
            {
                // These button states are applied even if the checks above hid the whole row, so
                // they are correct when the row is shown again.
                if (receiveBtn != null) { receiveBtn.SetActive(true); }
                if (hasGot != null) { hasGot.SetActive(false); }
                if (waitBtn != null) { waitBtn.SetActive(false); }
            }
            else if (_info.RewardState == RewardState.IsGoted)
            {
                if (receiveBtn != null) { receiveBtn.SetActive(false); }
                if (hasGot != null) { hasGot.SetActive(true); }
                if (waitBtn != null) { waitBtn.SetActive(false); }
            }
            else
            {
                if (receiveBtn != null) { receiveBtn.SetActive(false); }
                if (hasGot != null) { hasGot.SetActive(false); }
                if (waitBtn != null) { waitBtn.SetActive(true); }
            }
        }
        else
        {
            Debug.LogError("装备提升数据为空");
        }
    }

    /// <summary>
    /// 设置战力冲刺信息
    /// </summary>
    public void SetData(GSRewardInfo _info)
    {
        if (_info != null)
        {
            // Kept for RefreshGs and for the claim request.
            gsRewardInfo = _info;
            if (des != null)
            {
                des.text = "[b]" + _info.Des;
            }
            RefreshGs();
            //奖励状态
            if (_info.GS <= GameCenter.mainPlayerMng.MainPlayerInfo.CurFightVal)
            {
                if (_info.RewardState == RewardState.IsGoted)
                {
                    // Claimed: only the claimed marker is shown, and the shortfall label is
                    // hidden.
                    if (receiveBtn != null) { receiveBtn.SetActive(false); }
                    if (hasGot != null) { hasGot.SetActive(true); }
                    if (gsLab != null) { gsLab.gameObject.SetActive(false); }
                }
                else
                {
                    // Reached but not yet claimed: the claim button is shown.
                    if (receiveBtn != null) { receiveBtn.SetActive(true); }
                    if (hasGot != null) { hasGot.SetActive(false); }
                    if (gsLab != null) { gsLab.gameObject.SetActive(false); }
                }

            }
            else
            {
                // Below the threshold neither button is shown. This overload never touches
                // waitBtn.
                if (receiveBtn != null) { receiveBtn.SetActive(false); }
                if (hasGot != null) { hasGot.SetActive(false); }
                //差几点战力
                if (gsLab != null)
                {
                    gsLab.gameObject.SetActive(true);
                    // The label shows the missing fight value. Example: GS 12000 and CurFightVal
                    // 9500 give "2500".
                    gsLab.text = (_info.GS - GameCenter.mainPlayerMng.MainPlayerInfo.CurFightVal).ToString();
                }
            }
        }
        else
        {
            Debug.LogError("战力冲刺数据为空");
        }
    }

    /// <summary>
    /// 刷新佣兵星级奖励信息
    /// </summary>
    public void RefreshHeroAwake()
    {
        // Nothing is drawn until SetData has stored hero data.
        if (heroAwakeInfo == null)
        {
            return;
        }
        RefItem(heroAwakeInfo);
    }

    /// <summary>
    /// 佣兵升星奖励
    /// </summary>
    private void RefItem(HeroAwakeRewardInfo _info)
    {
        //可获得奖励信息列表
        for (int i = 0; i < _info.RewardList.Count; i++)
        {
            EquipmentInfo info = _info.RewardList[i];
            // Only indices not yet in the dictionary get a new icon. An index that already has an
            // icon keeps what it was first filled with, even if RewardList changes.
            if (!loginItems.ContainsKey(i))
            {
                // The new icon is parented under the grid at local position zero and unit scale.
                // The grid then lays it out.
                ItemUI item = ItemUI.CreatNew(grid.transform, Vector3.zero, Vector3.one, true);
                item.FillInfo(info);
                loginItems.Add(i, item);
            }
            if (grid != null)
            {
                // Runs on every pass of the loop, so the grid is laid out again after each reward.
                // A RewardList with no entries skips this entirely.
                grid.Reposition();
            }
        }
    }


    /// <summary>
    /// 刷新装备提升信息
    /// </summary>
    public void RefreshEquipImp()
    {
        if (equipImpInfo == null)
        {
            return;
        }
        // Uses growItems, kept apart from the other kinds' icons, so one row can show only its own
        // kind without index clashes.
        RefItem(equipImpInfo);
    }


    /// <summary>
    /// 装备提升
    /// </summary>
    private void RefItem(EquipImpRewardInfo _info)
    {
        //可获得奖励信息列表
        for (int i = 0; i < _info.RewardList.Count; i++)
        {
            EquipmentInfo info = _info.RewardList[i];
            // Same create-once-per-index rule as the hero icons, here stored in growItems.
            if (!growItems.ContainsKey(i))
            {
                ItemUI item = ItemUI.CreatNew(grid.transform, Vector3.zero, Vector3.one, true);
                item.FillInfo(info);
                growItems.Add(i, item);
            }
            if (grid != null)
            {
                grid.Reposition();
            }
        }
    }

    /// <summary>
    /// 刷新战力信息
    /// </summary>
    public void RefreshGs()
    {
        if (gsRewardInfo == null)
        {
            return;
        }
        // Fills gsItems from the stored combat-power info. It returns early until SetData has run.
        RefItem(gsRewardInfo);
    }

    /// <summary>
    /// 战力提升
    /// </summary>
    private void RefItem(GSRewardInfo _info)
    {
        //可获得奖励信息列表
        for (int i = 0; i < _info.RewardList.Count; i++)
        {
            EquipmentInfo info = _info.RewardList[i];
            // Same create-once-per-index rule, stored in gsItems.
            if (!gsItems.ContainsKey(i))
            {
                ItemUI item = ItemUI.CreatNew(grid.transform, Vector3.zero, Vector3.one, true);
                item.FillInfo(info);
                gsItems.Add(i, item);
            }
            if (grid != null)
            {
                grid.Reposition();
            }
        }
    }

    /// <summary>
    /// 领取奖励回调函数
    /// </summary>
    public void OnClickGetReward(GameObject _obj)
    {
        // type chooses which stored info's ID goes to the manager. Enum values other than the
        // three listed send nothing.
        switch (type)
        {
            case RewardSystemType.HeroAwake:
                GameCenter.commonHeroEquipMng.C2S_AskGetHeroStarReward(heroAwakeInfo.ID);
                break;
            case RewardSystemType.EquipImp:
                GameCenter.commonHeroEquipMng.C2S_AskGetEquipImpReward(equipImpInfo.ID);
                break;
            case RewardSystemType.Gs:
                GameCenter.commonHeroEquipMng.C2S_AskGetGsReward(gsRewardInfo.ID);
                break;
        }
    }

    #endregion

}
