/*
 * Hosts the war college building window with an operation tab, a build/level-up tab, a close
 * button back to the home UI, a material label and one red dot per tab. Awake wires the buttons
 * and sets the default tab. OnOpen caches the selected building, refreshes materials and dots, and
 * sets the icon from the config table for the open window type. TogChange switches sub-windows
 * from the toggle states, and it runs both from toggle clicks and from InitSubWndState.
 */
using UnityEngine;

public class WarCollegeWnd : GUIBase 
{
    public UIButton closeBtn;
    public UISprite bulidIcon;
    public UIToggle[] toggles;
    public GameObject[] togglesRed;
    public UILabel woodLab;

    /// <summary>
    /// Selected building, read once per open. Null means no building is selected.
    /// </summary>
    private NewHomePlayInfo info;
    
	// Use this for initialization
    void Awake() 
    {
        mutualExclusion = true;

        if (closeBtn != null) 
        {
            // The handler is assigned rather than added, so it replaces any earlier onClick on
            // that button.
            UIEventListener.Get(closeBtn.gameObject).onClick = (GameObject go) =>
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.HOME, GUIType.NONE);
                };
        }

        for (int i = 0; i < toggles.Length; ++i)
        {
            // Every toggle shares ClickWnd, which ignores which toggle was clicked and rereads the
            // first two toggle states.
            UIEventListener.Get(toggles[i].gameObject).onClick = ClickWnd;
        }

        curSubGUIType = SubGUIType.OPERATION;
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        // Cached once per open. RefreshMatriels skips the tab dots while no building is
        // selected, and the icon guard below returns early in that case.
        info = GameCenter.newhomePlayMng.GetCurSelectInfo;

        RefreshMatriels();

        if (bulidIcon != null)
        {
            if (info == null)
                return;

            // Each of the four cases reads a different config table at the building's HomeLev. Any
            // other open type skips the sprite change but still resizes it.
            switch (GameCenter.uIMng.CurOpenType)
            {
                case GUIType.RULINGHALL:
                    HomeHallOfPowerRef hallOf = info.GetSingleHomeHallOfPower(info.HomeLev);
                    bulidIcon.spriteName = hallOf.pic;
                    break;
                case GUIType.FARM:
                    FarmRef farm = info.GetSingleHomeFarm(info.HomeLev);
                    bulidIcon.spriteName = farm.pic;
                    break;
                case GUIType.QUARTS:
                    GoldFieldRef goldField = info.GetSingleHomeGoldMineField(info.HomeLev);
                    bulidIcon.spriteName = goldField.pic;
                    break;
                case GUIType.TACTICAL:
                    WarFareCollegeRef warField = info.GetSingleHomeWarfareCollege(info.HomeLev);
                    bulidIcon.spriteName = warField.pic;
                    break;
            }

            bulidIcon.MakePixelPerfect();
        }
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += RefreshBaseDate;
            GameCenter.newhomePlayMng.OnHomeInfoEvent += RefreshMatriels;
        }
        else
        {
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= RefreshBaseDate;
            GameCenter.newhomePlayMng.OnHomeInfoEvent -= RefreshMatriels;
        }
    }

    private void RefreshBaseDate(ActorBaseTag tag, int value, bool _fromAbility)
    {
        RefreshMatriels();
    }

    private void RefreshMatriels()
    {
        if (woodLab != null)
        {
            woodLab.text = GameCenter.curMainPlayer.actorInfo.HomeMatrielCountText;
        }

        // Dots update only when a building is selected and exactly two markers are assigned.
        if (info != null && togglesRed.Length == 2)
        {
            // The first dot follows WarCollegeStudyIsShow alone. The second follows
            // BuildRedPointIsShow except while HomeState is 1, so with the flag set, state 2 still
            // shows it.
            togglesRed[0].SetActive(info.WarCollegeStudyIsShow);

            togglesRed[1].SetActive(info.BuildRedPointIsShow && !(info.HomeState == 1));
        }
    }

    protected override void InitSubWndState()
    {
        base.InitSubWndState();

        // Only OPERATION and BULIDUPLEV turn on a toggle. TogChange then opens the sub-window of
        // the first toggle that is on, and does nothing if neither is.
        switch (curSubGUIType)
        {
            case SubGUIType.OPERATION:
                if (toggles[0].gameObject != null)
                {
                    toggles[0].value = true;
                }
                break;
            case SubGUIType.BULIDUPLEV:
                if (toggles[1].gameObject != null)
                {
                    toggles[1].value = true;
                }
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
        if (toggles[0].value)
        {
            SwitchToSubWnd(SubGUIType.OPERATION);
        }
        else if (toggles[1].value)
        {
            SwitchToSubWnd(SubGUIType.BULIDUPLEV);
        }
    }
}
