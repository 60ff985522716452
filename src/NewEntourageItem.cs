/*
 * Drives one entourage head-shot cell in a list. SetData binds a NewEntourageInfo and resets every
 * overlay. It then shows either the level plus a fighting or settled mark for an active entourage,
 * or the shard count and a claim button for an inactive one. The cell listens to the info's
 * OnStateUpdata to refresh the level, marks and red point, and listens to the main player's
 * red-point and base-stat events while it is enabled. Clicking the cell writes the info into the
 * entourage manager's current selection, which the main window's Update polls to change the
 * previewed model. Cells are built from a GUI prefab by CreateNew and reused by calling SetData
 * again.
 */
using System;

public class NewEntourageItem : UnityEngine.MonoBehaviour
{
    /// <summary>
    ///  获取
    /// </summary>
    public UnityEngine.GameObject canGetObj;
    /// <summary>
    /// 上阵
    /// </summary>
    public UnityEngine.GameObject fightObj;
    /// <summary>
    /// 常驻
    /// </summary>
    public UnityEngine.GameObject homeing;
    /// <summary>
    /// 碎片obj
    /// </summary>
    public UnityEngine.GameObject stoneObj;
    /// <summary>
    /// 当前碎片的数量
    /// </summary>
    public UILabel stoneNumLab;
    /// <summary>
    /// 羁绊红点
    /// </summary>
    public UnityEngine.GameObject linkObj;
    /// <summary>
    /// 父节点
    /// </summary>
    public UIExGrid uiFather;

    /// <summary>
    /// Head-shot icon, created on the first SetData under uiFather and refilled on later calls.
    /// </summary>
    protected ItemUI item;
    /// <summary>
    /// 名称
    /// </summary>
    public UILabel nameLable;
    public UIToggle tog;
    /// <summary>
    /// 等级
    /// </summary>
    public UILabel levelLable;
    /// <summary> 红点 </summary>
    public UnityEngine.GameObject mountRedPoint;

    /// <summary>
    /// Info bound by the last SetData. RefreshItem and SetPoint read it.
    /// </summary>
    private NewEntourageInfo curInfo;
    /// <summary>
    /// Falls back to a UIToggle on the same GameObject when none is assigned in the inspector.
    /// </summary>
    private void Awake()
    {
        if (tog == null)
        {
            tog = this.gameObject.GetComponent<UIToggle>();
        }
    }
    /// <summary>
    /// Global events are held only while the cell is enabled. The info's own event is held from
    /// SetData until the next SetData or until destruction.
    /// </summary>
    void OnEnable()
    {
        GameCenter.mainPlayerMng.UpdateRedPointFun += SetPoint;
        GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += BaseUpdate;
    }
    void OnDisable()
    {
        GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= BaseUpdate;
        GameCenter.mainPlayerMng.UpdateRedPointFun -= SetPoint;
    }
    void OnDestroy()
    {
        if (curInfo != null)
        {
            curInfo.OnStateUpdata -= this.RefreshItem;
        }
    }
    /// <summary>
    /// Ignores which stat changed and reruns SetPoint.
    /// </summary>
    protected void BaseUpdate(ActorBaseTag tag, int _value, bool _state)
    {
        SetPoint();
    }
    /// <summary>
    /// 设置红点显示
    /// </summary>
    private void SetPoint()
    {
        if (mountRedPoint != null)
        {
            // curInfo is only assigned in SetData, so before the first SetData call the red point
            // stays hidden.
            if (curInfo != null && curInfo.IsActive && GameCenter.mainPlayerMng.IsOpenFun(FunctionType.HeroUpgrade))
            {
                bool isRune = true;
                bool isQLess = true;
                // Rune conditions are only tested for entourages the player can have. Otherwise
                // both flags are cleared, so only the upgrade flags count.
                if (curInfo.GetCanHave)
                {
                    isRune = GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.HeroRuneUpGrade) && GameCenter.mainPlayerMng.IsOpenFun(FunctionType.HeroRune);
                    HeroRuneOpenRef ruOpenRef = ConfigMng.Instance.GetHeroRuneOpenRef(curInfo.quility);
                    HeroRuneRef runRef = ConfigMng.Instance.GetHeroRuneRef(curInfo.Prof);
                    EquipmentRef equRef = ConfigMng.Instance.GetEquipmentRef(runRef.propsid);
                    HeroRuneUpGradeTwoRef ruTwp = ConfigMng.Instance.GetHeroRuneUpGradeTwoRef(curInfo.GetStep);
                    // isQLess is cleared when the inventory count of the rune item is below
                    // needItemNumOne for the current step, or when the step has reached
                    // upgradelimitTwo for this quality. For example, with a cap of 5 and a step of
                    // 5, no red point comes from runes; a cap of 0 is no limit.
                    if (ruTwp.needItemNumOne > GameCenter.inventoryMng.GetNumberByType(equRef.id) || (ruOpenRef.upgradelimitTwo != 0 && ruOpenRef.upgradelimitTwo <= curInfo.GetStep))
                    {
                        isQLess = false;
                    }
                }
                else
                {
                    isRune = false;
                    isQLess = false;
                }
                // && binds tighter than ||, so the rune term lights the point on its own, while
                // the upgrade flags also need HeroUpgrade open. Example: no upgrade flag is set,
                // the rune red point is on and HeroRune is open, 2 items are needed and 3 owned,
                // and the step is below the cap, so the point is shown.
                mountRedPoint.SetActive(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.HeroUpgrade) && (curInfo.CanUpStar || curInfo.CanUpSkill || curInfo.CanGet || curInfo.CanLevel || curInfo.FettersCanLvUp || curInfo.CanUpAwakenStar) || (isRune && isQLess));
            }
            else
            {
                mountRedPoint.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 设置显示数据
    /// </summary>
    /// <param name="_info">信息集</param>
    /// <param name="_isShowThis">是否展示当前信息集</param>
    public void SetData(NewEntourageInfo _info, bool _isShowThis)
    {
        if (_info == null)
        {
            return;
        }
        // The handler is removed from the info bound before, the same info or another, so only
        // the info now bound refreshes this item.
        if (curInfo != null)
        {
            curInfo.OnStateUpdata -= this.RefreshItem;
        }
        _info.OnStateUpdata += this.RefreshItem;
        curInfo = _info;
        // Overlays and the toggle are reset first because a reused cell may still show the
        // previous info's state.
        SetAllFalse();
        // 设置红点
        SetPoint();
        // 设置头像
        if (_info != null && uiFather != null)
        {
            EquipmentInfo equipinfo = null;
            equipinfo = new EquipmentInfo(_info.itemId, EquipmentBelongTo.PREVIEW, 0);
            if (item == null)
            {
                ItemUI createItemUI = ItemUI.CreatNew(uiFather, 1, null);
                createItemUI.FillInfo(equipinfo);
                item = createItemUI;
            }
            else
            {
                item.FillInfo(equipinfo);
            }
            // The name gets an NGUI color prefix by quality. Qualities 6, 5, 4 and 3 each have
            // their own color, and any other value uses the last one.
            if (_info.quility == 6)
            {
                nameLable.text = "[ff0000]"+_info.Name;
            }
            else if (_info.quility == 5)
            {
                nameLable.text = "[ff9000]" + _info.Name;
            }
            else if (_info.quility == 4)
            {
                nameLable.text = "[cf70e0]" + _info.Name;
            }
            else if (_info.quility == 3)
            {
                nameLable.text = "[76f2f3]" + _info.Name;
            }
            else
            {
                nameLable.text = "[30ff00]" + _info.Name;
            }
        }
        if (_info.IsActive)
        {
            if (levelLable != null)
            {
                levelLable.text = _info.CurLevel.ToString();
                levelLable.gameObject.SetActive(true);
            }
            // 该角色已经获得，且已经上阵
            if (_info.IsUsing)
            {
                if (fightObj != null)
                {
                    fightObj.SetActive(true);
                }
            }
            else if (_info.IsSettled)
            {
                if (homeing != null)
                {
                    homeing.SetActive(true);
                }
            }
        }
        else
        {
            if (levelLable != null)
            {
                levelLable.gameObject.SetActive(false);
            }
            stoneObj.SetActive(true);
            stoneNumLab.text = string.Concat("[b]", _info.CurSoulNum, "/", _info.NeedSoulNum);
            // The claim button appears when shards reach the need, for example 30/30. At 29/30
            // only the count stays visible.
            if (_info.CurSoulNum >= _info.NeedSoulNum)
            {
                // Any UIInstanceCtrl already on the button is removed at once, and a new one is
                // added half a second later by AddUICtrl.
                UIInstanceCtrl ctrl1 = canGetObj.GetComponent<UIInstanceCtrl>();
                if (ctrl1 != null)
                {
                    DestroyImmediate(ctrl1);
                }
                // Unity cannot start a coroutine on an inactive GameObject, so the cell is
                // activated before StartCoroutine.
                if (!gameObject.activeSelf)
                {
                    gameObject.SetActive(true);
                }
                canGetObj.SetActive(true);
                stoneNumLab.gameObject.SetActive(false);
                StartCoroutine(AddUICtrl(canGetObj));
                // Assigning onClick replaces the handler from an earlier SetData. The click asks
                // the server to activate the entourage, then requests that entourage's data, in
                // that order.
                UIEventListener.Get(canGetObj).onClick = delegate(UnityEngine.GameObject x)
                {
                    GameCenter.newentourageMng.C2S_Entourage(_info.ConfigID, NewEntourageActionType.ASKACTIVE);
                    GameCenter.newentourageMng.C2S_Entourage(_info.ConfigID, NewEntourageActionType.ASKSINGLEENTOURAGE);
                };
            }
        }
        if (tog == null)
        {
            tog = this.gameObject.GetComponent<UIToggle>();
        }
        if (tog != null)
        {
            tog.Set(_isShowThis);
        }
        // The closure captures this call's _info, and reassigning onClick drops the handler of the
        // previous bind.
        UIEventListener.Get(gameObject).onClick = delegate(UnityEngine.GameObject x)
        {
            GameCenter.newentourageMng.CurSelectNewEntourageInfo = _info;
        };
    }
    private System.Collections.IEnumerator AddUICtrl(UnityEngine.GameObject buttonGO)
    {
        // The wait runs after the immediate removal in SetData, and the new component is put on
        // canGetObj.
        yield return new UnityEngine.WaitForSeconds(0.5f);
        UIInstanceCtrl newUICtrl = canGetObj.AddComponent<UIInstanceCtrl>();
        newUICtrl.instanceID = 50101;
    }
    /// <summary>
    /// 设置全部显示都设置为false
    /// </summary>
    private void SetAllFalse()
    {
        canGetObj.SetActive(false);
        fightObj.SetActive(false);
        homeing.SetActive(false);
        stoneObj.SetActive(false);
        linkObj.SetActive(false); 
        if (tog != null)
        {
            tog.value = false;
            tog.startsActive = false;
        }
    }
    /// <summary>
    /// 创建一个新的coloum  
    /// </summary>
    /// <param name="_parent"> 创建时候的父节点</param>
    public static NewEntourageItem CreateNew(UnityEngine.Transform _parent)
    {
        UnityEngine.GameObject goUITemp = null;
        UnityEngine.Object obj = exResources.GetResource(ResourceType.GUI, "Mercenary/Single_headShot");
        goUITemp = UnityEngine.GameObject.Instantiate(obj) as UnityEngine.GameObject;
        goUITemp.transform.parent = _parent;
        goUITemp.SetActive(true);
        obj = null;
        // Setting transform.parent keeps the world transform, so local position and scale are
        // reset to place the cell at the parent's origin at unit scale.
        goUITemp.transform.localPosition = UnityEngine.Vector3.zero;
        goUITemp.transform.localScale = UnityEngine.Vector3.one;
        NewEntourageItem item = goUITemp.GetComponent<NewEntourageItem>();
        if (item == null)
        {
            item = goUITemp.AddComponent<NewEntourageItem>();
        }
        return item;
    }

    /// <summary>
    /// 刷新
    /// </summary>
    private void RefreshItem()
    {
        // The level text is only written when it differs from the current level.
        if (levelLable.text != curInfo.CurLevel.ToString())
        {
            levelLable.text = curInfo.CurLevel.ToString();
        }
        if (fightObj != null)
        {
            fightObj.SetActive(curInfo.IsUsing);
        }
        if (homeing != null)
        {
            homeing.SetActive(curInfo.IsSettled);
        }
        SetPoint();
    }
}
