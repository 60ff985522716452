/*
 * Drives the equipment window: four tab toggles (equip, strengthen, star-up, inlay) switch
 * sub-windows, and a shared row of equipment slots is redrawn for whichever tab is active. Awake
 * wires the toggle clicks, OnOpen hooks backpack updates that OnClose unhooks, and HandEvent pairs
 * player-manager subscriptions for unlock and red-point changes. TogChange records the active tab
 * in curOpen, switches the sub-window and then calls RefreshEquipment, which reads curOpen and
 * toggles[0] to decide tooltips versus selection. The selected item is kept in
 * GameCenter.inventoryMng.CurSelectEquip, which OnOpen clears and the slot refresh or a slot click
 * sets again.
 */
using UnityEngine;

public class EquiepStrengWnd : GUIBase
{
    /// <summary>
    /// Tab toggles by index: 0 EQUIEP, 1 STRENG, 2 STARUP, 3 INLAY; InitSubWndState, TogChange,
    /// SetSysOpenFun and setRedPoint all rely on this order.
    /// </summary>
    public UIToggle[] toggles;
    /// <summary>
    /// Slot widgets indexed by EquipSlot value minus one, so slot value 1 is element 0.
    /// </summary>
    public ItemUI[] equipItems;
    /// <summary>
    /// Red-point markers on the tabs, using the same index order as toggles.
    /// </summary>
    public GameObject[] redPoint;
    /// <summary>
    /// Lock labels shown over locked tabs, holding the configured unlock text; AddStar covers tab
    /// 2, Jwel tab 3, Succinct tab 1.
    /// </summary>
    public GameObject AddStar;
    public GameObject Jwel;
    public GameObject Succinct;
    //0 是装备界面 1 是 强化界面
    private int curOpen = 0;

    void Awake()
    {
        // Defaults to the equip tab when the opener asked for no particular sub-window.
        layer = GUIZLayer.NORMALWINDOW;
        mutualExclusion = true;
        if (initSubGUIType == SubGUIType.NONE)
        {
            initSubGUIType = SubGUIType.EQUIEP;
        }
        for (int i = 0; i < toggles.Length; i++)
        {
            // Any tab click re-reads all toggle values, so the handler does not need to know which
            // tab was hit.
            UIEventListener.Get(toggles[i].gameObject).onClick = ClickWnd;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // Clears the previous selection so RefreshEquipment picks a fresh default from the first
        // filled slot.
        GameCenter.inventoryMng.CurSelectEquip = null;
        // Backpack changes redraw the slots while open; OnClose removes this handler to stay
        // balanced.
        GameCenter.inventoryMng.OnBackpackUpdate += RefreshEquipment;
        SetSysOpenFun();
        setRedPoint();
        RefreshEquipment();
    }

    protected override void OnClose()
    {
        base.OnClose();
        GameCenter.inventoryMng.OnBackpackUpdate -= RefreshEquipment;
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            // Unlocking a function or changing a red point while the window is open updates tabs
            // without reopening.
            GameCenter.mainPlayerMng.UpdateNewOpenFun += SetSysOpenFun;
            GameCenter.mainPlayerMng.UpdateRedPointFun += setRedPoint;
        }
        else
        {
            GameCenter.mainPlayerMng.UpdateNewOpenFun -= SetSysOpenFun;
            GameCenter.mainPlayerMng.UpdateRedPointFun -= setRedPoint;
        }
    }
    /// <summary>
    /// 设置系统开放
    /// </summary>
    protected void SetSysOpenFun()
    {
        #region 增星
        SysOpenRef RedState = null;
        // A locked function gets its tab collider disabled so it cannot be clicked, and its lock
        // label shown; the label text is set either way, so GetSysOpenRef must return a reference
        // for each of the three functions.
        bool FunIsOpen = GameCenter.mainPlayerMng.IsOpenFun(FunctionType.AddStar);
        RedState = ConfigMng.Instance.GetSysOpenRef(FunctionType.AddStar);
        toggles[2].GetComponent<BoxCollider>().enabled = FunIsOpen;
        if (!FunIsOpen)
        {
            AddStar.SetActive(true);                
        }
        else
        {
            AddStar.SetActive(false);
        }
        AddStar.GetComponent<UILabel>().text = RedState.text;
        #endregion
        #region 宝石
        FunIsOpen = GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Jwel);
        RedState = ConfigMng.Instance.GetSysOpenRef(FunctionType.Jwel);

        toggles[3].GetComponent<BoxCollider>().enabled = FunIsOpen;
        if (!FunIsOpen)
        {
            Jwel.SetActive(true);
        }
        else
        {
            Jwel.SetActive(false);
        }
        Jwel.GetComponent<UILabel>().text = RedState.text;
        #endregion
        #region 强化
        FunIsOpen = GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Succinct);
        RedState = ConfigMng.Instance.GetSysOpenRef(FunctionType.Succinct);

        toggles[1].GetComponent<BoxCollider>().enabled = FunIsOpen;
        if (!FunIsOpen)
        {
            Succinct.SetActive(true);
        }
        else
        {
            Succinct.SetActive(false);
        }
        Succinct.GetComponent<UILabel>().text = RedState.text;
        #endregion
    }
    protected override void InitSubWndState()
    {
        base.InitSubWndState();
        // Selects the toggle matching the requested sub-window, then TogChange performs the
        // switch; an unlisted type leaves toggles as they are.
        switch (curSubGUIType)
        {
            case SubGUIType.EQUIEP:
                if (toggles[0].gameObject != null)
                {
                    toggles[0].value = true;
                }
                break;
            case SubGUIType.STRENG:
                if (toggles[1].gameObject != null)
                {
                    toggles[1].value = true;
                }
                break;
            case SubGUIType.STARUP:
                if (toggles[2].gameObject != null)
                {
                    toggles[2].value = true;
                }
                break;
            case SubGUIType.INLAY:
                if (toggles[3].gameObject != null)
                {
                    toggles[3].value = true;
                }
                break;
            default:
                break;
        }
        TogChange();
    }

    protected void ClickWnd(GameObject go)
    {
        TogChange();
    }

    protected void TogChange()
    {
        // Takes the first toggle that is on, in tab order; if none is on, curOpen and the
        // sub-window stay unchanged but slots are still refreshed.
        if (toggles[0].value)
        {
            curOpen = 0;
            SwitchToSubWnd(SubGUIType.EQUIEP);
        }
        else if (toggles[1].value)
        {
            curOpen = 1;
            SwitchToSubWnd(SubGUIType.STRENG);
        }
        else if (toggles[2].value)
        {
            curOpen = 2;
            SwitchToSubWnd(SubGUIType.STARUP);
        }
        else if (toggles[3].value)
        {
            curOpen = 3;
            SwitchToSubWnd(SubGUIType.INLAY);
        }

        RefreshEquipment();
    }

    private void RefreshEquipment()
    {
        // First pass fills slots that have worn equipment; wing items are skipped and keep no
        // widget here.
        foreach (EquipmentInfo tmpEQ in GameCenter.inventoryMng.EquipDictionary.Values)
        {
            // Maps the slot enum to an array index, for example slot value 3 goes to
            // equipItems[2].
            int tmpEqSlot = ((int)tmpEQ.Slot) - 1;
            if (tmpEQ.Slot != EquipSlot.wing && equipItems[tmpEqSlot] != null)
            {
                equipItems[tmpEqSlot].IsShowRedPoint = false;
                // Tooltips on click are only wanted on the equip tab; other tabs use the click to
                // select an item instead.
                equipItems[tmpEqSlot].ShowTooltip = toggles[0].value;
                equipItems[tmpEqSlot].IsInEquipStrenthWnd = curOpen;
                equipItems[tmpEqSlot].FillInfo(tmpEQ);
                // Re-highlights the slot holding the currently selected item after FillInfo
                // redraws it.
                if (GameCenter.inventoryMng.CurSelectEquip != null && tmpEQ.EID == GameCenter.inventoryMng.CurSelectEquip.EID)
                {
                    equipItems[tmpEqSlot].GetComponent<UIToggle>().value = true;
                }
                UIEventListener.Get(equipItems[tmpEqSlot].gameObject).onClick = OnClickEquip;
                // The widget itself is stored as the click parameter so OnClickEquip can reach its
                // EQInfo.
                UIEventListener.Get(equipItems[tmpEqSlot].gameObject).parameter = equipItems[tmpEqSlot];
            }
        }
        // Second pass covers every index, so slots with no worn item get cleared and a click that
        // offers replacements.
        for (int i = 0; i < equipItems.Length; i++)
        {
            EquipSlot tmpSlot = (EquipSlot)(i + 1);
            if (!GameCenter.inventoryMng.EquipDictionary.ContainsKey(tmpSlot) && equipItems[i] != null)
            {
                // Empty slot shows a red point only on the equip tab and only when the bag holds
                // at least one item for that slot.
                equipItems[i].IsShowRedPoint = GameCenter.inventoryMng.GetEquipListBySlot(tmpSlot).Count > 0 && toggles[0].value;
                equipItems[i].ShowTooltip = toggles.Length > 0 && toggles[0].value;
                equipItems[i].FillInfo(null);
                UIEventListener.Get(equipItems[i].gameObject).onClick = OnClickEmptyEquip;
                // The slot number is boxed as an int here and cast back in OnClickEmptyEquip.
                UIEventListener.Get(equipItems[i].gameObject).parameter = (int)tmpSlot;
            }
            else if (equipItems[i] != null && GameCenter.inventoryMng.CurSelectEquip == null)
            {
                // With no selection yet, the first filled slot in array order becomes the selected
                // equipment for the other tabs.
                GameCenter.inventoryMng.CurSelectEquip = equipItems[i].EQInfo;
            }
        }
    }

    private void OnClickEmptyEquip(GameObject go)
    {
        EquipSlot tmpSlot = (EquipSlot)(int)UIEventListener.Get(go).parameter;
        ToolTipMng.ShowEquipChangeTooltip(tmpSlot);
    }

    private void OnClickEquip(GameObject go)
    {
        ItemUI tmpUI = (ItemUI)UIEventListener.Get(go).parameter;
        // On the equip tab a click opens the item tooltip; on any other tab it only changes
        // CurSelectEquip.
        if (toggles.Length > 0 && toggles[0].value)
        {            
            tmpUI.OnShowTooltip(go);
        }
        else
        {
            GameCenter.inventoryMng.CurSelectEquip = tmpUI.EQInfo;
        }
    }

    /// <summary>
    /// 刷新按钮上的红点
    /// </summary>
    public void setRedPoint()
    {
        // Indexes 0 to 3 match the tabs; the last three also require their function to be unlocked
        // so locked tabs never show a red point.
        for (int i = 0, max = redPoint.Length; i < max; i++)
        {
            if (i == 0)
                redPoint[i].SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.OneKeyChangeEquip));
            if (i == 1)
                redPoint[i].SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Strenge) && GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Succinct));
            if (i == 2)
                redPoint[i].SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.StarUp) && GameCenter.mainPlayerMng.IsOpenFun(FunctionType.AddStar));
            if (i == 3)
                redPoint[i].SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Inlay) && GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Jwel));
        }
    }
}
