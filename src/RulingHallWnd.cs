/*
 * Hosts a home building window with two tabs, operation and build/level-up, plus a close button
 * that returns to the home UI. Awake wires the close button and routes every toggle click to
 * TogChange, which switches to the sub-window of the first selected toggle. OnOpen caches the
 * selected building from newhomePlayMng and refreshes the material label and tab dots. It then
 * picks the building icon from the config table that matches the open window type. Base stat
 * updates and home info events both rerun RefreshMatriels.
 */
using UnityEngine;

public class RulingHallWnd : GUIBase 
{
    public UIButton closeBtn;
    public UISprite bulidIcon;
    public UIToggle[] toggles;
    public GameObject[] togglesRed;
    public UILabel woodLab;

    private NewHomePlayInfo info;
    
	// Use this for initialization
    void Awake() 
    {
        mutualExclusion = true;

        if (closeBtn != null) 
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = (GameObject go) =>
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.HOME, GUIType.NONE);
                };
        }

        for (int i = 0; i < toggles.Length; ++i)
        {
            UIEventListener.Get(toggles[i].gameObject).onClick = ClickWnd;
        }

        // Default tab. InitSubWndState turns on the toggle matching this value.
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

            // Only these four window types set the sprite. Any other type keeps the current
            // sprite, which MakePixelPerfect then resizes to its native size.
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
            // The unbind branch must remove the same two handlers, or a closed window keeps
            // refreshing.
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

        if (info != null && togglesRed.Length == 2)
        {
            // The first dot shows for HomeState 0 or 3. The second needs BuildRedPointIsShow and a
            // state other than 1 or 2. With the flag set, state 3 lights both dots and states 1
            // and 2 light neither.
            togglesRed[0].SetActive(info.HomeState == 0 || info.HomeState == 3);

            togglesRed[1].SetActive(info.BuildRedPointIsShow && info.HomeState != 1 && !(info.HomeState == 2));
        }
    }

    protected override void InitSubWndState()
    {
        base.InitSubWndState();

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

        // TogChange checks toggles[0] first, so if both toggles are on the operation tab wins.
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
