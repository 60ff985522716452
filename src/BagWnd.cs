/*
 * Tabbed bag window with three sub-windows, backpack, melting and training, selected by toggles at
 * indexes 0, 1 and 2. On opening, the initial sub-window (backpack by default) sets its toggle,
 * and TogChange switches to the first toggle that is on. While bound, it handles the inventory
 * manager's OnBagFullOpenWnd event so other code can jump to a tab. The smithing tab gets a cover
 * while that function is closed and a red point when it is open and forging has one.
 */
using UnityEngine;

public class BagWnd : GUIBase 
{
    /// <summary>
    /// 几个按钮
    /// </summary>
    public UIToggle[] toggles;

    public GameObject EquipTrainTag;

    public UILabel SmithingLabel;

    public GameObject SmithingGO;

    public GameObject trainRedPoint;
    // Use this for initialization
    void Awake()
    {
        layer = GUIZLayer.NORMALWINDOW;
        mutualExclusion = true;
        // The initial sub-window may already be set before Awake; only an unset value falls back
        // to backpack.
        if (initSubGUIType == SubGUIType.NONE)
        {
            initSubGUIType = SubGUIType.BAGPACK;
        }
        for (int i = 0; i < toggles.Length; ++i)
        {
            // Every toggle click re-reads all toggle states through TogChange.
            UIEventListener.Get(toggles[i].gameObject).onClick = ClickWnd;
        }
      
    }
    protected override void OnOpen()
    {
        base.OnOpen();
        SetSysOpenFun();
        setRedPoint();
        if (EquipTrainTag != null)
            EquipTrainTag.SetActive(GameCenter.rechargeRewardMng.IsBag);
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            GameCenter.mainPlayerMng.UpdateNewOpenFun += SetSysOpenFun;
            // BackPackWnd's full-bag prompt raises this event with EQUIPMELT to switch tabs here.
            GameCenter.inventoryMng.OnBagFullOpenWnd += OpenWndByType;
            GameCenter.mainPlayerMng.UpdateRedPointFun += setRedPoint;
        }
        else
        {
            GameCenter.mainPlayerMng.UpdateNewOpenFun -= SetSysOpenFun;
            GameCenter.inventoryMng.OnBagFullOpenWnd -= OpenWndByType;
            GameCenter.mainPlayerMng.UpdateRedPointFun -= setRedPoint;
        }
    }

    protected void setRedPoint()
    {
        if (trainRedPoint != null)
        {
            trainRedPoint.SetActive(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Smithing) && GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Forging));
        }
    }

    protected void SetSysOpenFun()
    {
        SysOpenRef sysref = ConfigMng.Instance.GetSysOpenRef(FunctionType.Smithing);
        SmithingLabel.text = sysref.text;
        // The cover shows while smithing is not open; its label text comes from the smithing open
        // config.
        SmithingGO.SetActive(!GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Smithing));
        // The red point depends on the same open state, so it is refreshed with it.
        setRedPoint();

    }


    protected override void InitSubWndState()
    {
        base.InitSubWndState();

        // Maps the sub-window type to a toggle index; any other type leaves the toggles unchanged.
        switch (curSubGUIType)
        {
            case SubGUIType.BAGPACK:
                if (toggles[0].gameObject != null)
                {
                    toggles[0].value = true;
                }
                break;
            case SubGUIType.EQUIPMELT:
                if (toggles[1].gameObject != null)
                {
                    toggles[1].value = true;
                }
                break;
            case SubGUIType.EQUIPTRAIN:
                if (toggles[2].gameObject != null)
                {
                    toggles[2].value = true;
                }
                break;
               
        }
        // Switches by whichever toggle is on, which for an unlisted type is the previous
        // selection.
        TogChange();
    }

    protected void ClickWnd(GameObject go)
    {
        TogChange();
    }

    protected void TogChange()
    {
        // If several toggles are on, the lowest index wins; if none is on, nothing switches.
        if (toggles[0].value == true)
        {

            SwitchToSubWnd(SubGUIType.BAGPACK);
        }
        else if (toggles[1].value == true)
        {
            SwitchToSubWnd(SubGUIType.EQUIPMELT);
        }
        else if (toggles[2].value == true)
        {
            SwitchToSubWnd(SubGUIType.EQUIPTRAIN);
        }
    }

    protected void OpenWndByType(SubGUIType _type)
    {
   
        // Same type-to-index mapping as InitSubWndState; other types only re-run TogChange.
        if (_type == SubGUIType.BAGPACK)
        {
            toggles[0].value = true;
        }
        else if (_type == SubGUIType.EQUIPTRAIN)
        {
            toggles[2].value = true; 
        }
        else if (_type == SubGUIType.EQUIPMELT)
        {
            toggles[1].value = true; 
        }
      
        TogChange();
    }
}
