/*
 * Hosts a home building window with three tab toggles that switch between the operation, upgrade
 * and hero sub-windows. It also shows the building icon, the material count and a hint dot per
 * tab. OnOpen caches the selected info, refreshes the material label and the dots, and picks the
 * icon from the config table that matches the GUI type being opened. The dots refresh on
 * main-player base updates and on home info events. Tab clicks and InitSubWndState both go through
 * TogChange, which switches to the sub-window of the first toggle that is on.
 */
using UnityEngine;

public class FarmWnd : GUIBase
{
    public UIButton closeBtn;

    public UISprite bulidIcon;

    public UIToggle[] toggles;

    public GameObject[] togglesRed;

    public UILabel woodLab;

    NewHomePlayInfo info;

    void Awake()
    {
        mutualExclusion = true;

        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = delegate (GameObject go)
            {
                // Closing returns to the HOME interface.
                GameCenter.uIMng.SwitchToUI(GUIType.HOME, GUIType.NONE);
            };
        }

        for (int i = 0; i < toggles.Length; i++)
        {
            UIEventListener.Get(toggles[i].gameObject).onClick = ClickWnd;
        }

        // OPERATION is the starting sub-window; InitSubWndState maps it to toggle 0.
        curSubGUIType = SubGUIType.OPERATION;
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        info = GameCenter.newhomePlayMng.GetCurSelectInfo;

        RefreshMatriels();

        if (bulidIcon != null)
        {
            // With no selected info this returns early and skips MakePixelPerfect. The material
            // label and dots have already been refreshed at that point.
            if (info == null) return;
            // Each building type reads its own config table at the current HomeLev and uses that
            // row's pic. For any other GUI type the sprite is left unchanged but is still resized.
            switch (GameCenter.uIMng.CurOpenType)
            {
                case GUIType.RULINGHALL:
                    HomeHallOfPowerRef ruling = info.GetSingleHomeHallOfPower(info.HomeLev);
                    bulidIcon.spriteName = ruling.pic;
                    break;
                case GUIType.FARM:
                    FarmRef fram = info.GetSingleHomeFarm(info.HomeLev);
                    bulidIcon.spriteName = fram.pic;
                    break;
                case GUIType.QUARTS:
                    GoldFieldRef gold = info.GetSingleHomeGoldMineField(info.HomeLev);
                    bulidIcon.spriteName = gold.pic;
                    break;
                case GUIType.TACTICAL:
                    WarFareCollegeRef war = info.GetSingleHomeWarfareCollege(info.HomeLev);
                    bulidIcon.spriteName = war.pic;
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
        // The tag and value are ignored, so any base update refreshes the label and the dots.
        RefreshMatriels();
    }

    /// <summary>
    /// Hint dots assume exactly three tabs, in this order: rewards waiting, upgrade available while
    /// not upgrading, and an empty commander slot while unused heroes exist. Any other count leaves
    /// all dots untouched. With no selected info, all dots are left untouched too.
    /// </summary>
    private void RefreshMatriels()
    {
        if (woodLab != null)
        {
            woodLab.text = GameCenter.curMainPlayer.actorInfo.HomeMatrielCountText;
        }

        if (info != null && togglesRed.Length == 3)
        {
            // The first dot turns on as soon as GetNum is above zero.
            togglesRed[0].SetActive(info.GetNum > 0 ? true : false);
            togglesRed[1].SetActive(info.BuildRedPointIsShow && (info.HomeState != 1));
            togglesRed[2].SetActive(info.CommanderList.Count == 0 && GameCenter.newentourageMng.GetEntourageAcquiredUnUsedist().Count > 0);
        }

    }

    protected override void InitSubWndState()
    {
        base.InitSubWndState();

        // The toggle for the current sub type is switched on before TogChange. Toggle index 0, 1
        // and 2 corresponds to OPERATION, BULIDUPLEV and BULIDHEROENTER.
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
            case SubGUIType.BULIDHEROENTER:
                if (toggles[2].gameObject != null)
                {
                    toggles[2].value = true;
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
        // Toggles are checked in index order and the first one that is on wins. If none is on, no
        // switch happens.
        if (toggles[0].value)
        {
            SwitchToSubWnd(SubGUIType.OPERATION);
        }
        else if (toggles[1].value)
        {
            SwitchToSubWnd(SubGUIType.BULIDUPLEV);
        }
        else if (toggles[2].value)
        {
            SwitchToSubWnd(SubGUIType.BULIDHEROENTER);
        }
    }
}
