/*
 * Hosts a building function window with three toggle tabs (operation, upgrade and hero station
 * sub-windows), a materials label and one red dot per tab. On open it reads the selected building
 * from the home manager, refreshes the materials and red dots, and sets the building icon from the
 * table matching the currently opened GUI type. Red dots are recomputed on player base updates and
 * home info events. Tab changes go through TogChange, which opens the sub-window of the first
 * toggle that is on.
 */
using UnityEngine;


//金矿场功能界面
public class GoldMineFieldWnd : GUIBase {
    public UIButton closeBtn;
    public UISprite bulidIcon;//建筑Icon
    public UIToggle[] toggles;//Toggle组件
    public GameObject[] togglesRed;//Toggle小红点
    public UILabel woodLab;//材料名
    private NewHomePlayInfo info;

    private void Awake()
    {
        mutualExclusion = true;
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = delegate (GameObject a)
            {
                // Closing switches back to the home UI.
                GameCenter.uIMng.SwitchToUI(GUIType.HOME, GUIType.NONE);
            };
        }
        for (int i = 0; i < toggles.Length; i++)
        {
            UIEventListener.Get(toggles[i].gameObject).onClick = ClickWnd;
        }
        // This is the default tab; InitSubWndState reads it to select the matching toggle.
        curSubGUIType = SubGUIType.OPERATION;
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        info = GameCenter.newhomePlayMng.GetCurSelectInfo; 
        RefreshMatriels();
        if (bulidIcon != null)
        {
            // Without selected info the icon is left untouched and MakePixelPerfect is skipped.
            if (info == null)
            {
                return;
            }
            // The icon source depends on which building window is open. Each case looks up that
            // building type's row at the current level and uses its pic; any other type leaves the
            // sprite as it was.
            switch (GameCenter.uIMng.CurOpenType)
            {
                case GUIType.RULINGHALL:
                    HomeHallOfPowerRef hallInfo = info.GetSingleHomeHallOfPower(info.HomeLev);
                    bulidIcon.spriteName = hallInfo.pic;
                    break;
                case GUIType.FARM:
                    FarmRef farmInfo = info.GetSingleHomeFarm(info.HomeLev);
                    bulidIcon.spriteName = farmInfo.pic;
                    break;
                case GUIType.QUARTS:
                    GoldFieldRef goldMineInfo = info.GetSingleHomeGoldMineField(info.HomeLev);
                    bulidIcon.spriteName = goldMineInfo.pic;
                    break;
                case GUIType.TACTICAL:
                    WarFareCollegeRef warFareCollegeInfo = info.GetSingleHomeWarfareCollege(info.HomeLev);
                    bulidIcon.spriteName = warFareCollegeInfo.pic;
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

    #region 材料红点刷新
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
        // Red dots are set only when exactly three are wired, matched to the tabs by index. They
        // show for: GetNum above 0; BuildRedPointIsShow while HomeState isn't 1; and an empty
        // CommanderList while GetEntourageAcquiredUnUsedist is non-empty.
        if (info != null && togglesRed.Length == 3)
        {
            togglesRed[0].SetActive(info.GetNum > 0);
            togglesRed[1].SetActive(info.BuildRedPointIsShow && info.HomeState != 1);
            togglesRed[2].SetActive(info.CommanderList.Count == 0 && GameCenter.newentourageMng.GetEntourageAcquiredUnUsedist().Count > 0);
        }
    }
    #endregion

    protected override void InitSubWndState()
    {
        base.InitSubWndState();
        // Turns on the toggle for the requested sub-window, then TogChange opens it.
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

    #region 界面切换相关
    protected void ClickWnd(GameObject go)
    {
        TogChange();
    }

    protected void TogChange()
    {
        // Checked in order, so if several toggles read true the earliest tab wins; if none is on,
        // no switch happens.
        if (toggles[0].value)//操作界面
        {
            SwitchToSubWnd(SubGUIType.OPERATION);
        }
        else if (toggles[1].value)//建筑升级界面
        {
            SwitchToSubWnd(SubGUIType.BULIDUPLEV);
        }
        else if (toggles[2].value)//英雄进驻界面
        {
            SwitchToSubWnd(SubGUIType.BULIDHEROENTER);
        }
    }
    #endregion
}
