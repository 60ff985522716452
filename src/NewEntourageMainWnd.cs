/*
 * Main entourage window. A row of five toggles picks which page of the shared
 * EntourageExampleSubWnd is shown, the selected entourage's model is previewed into a texture, and
 * tab red points follow the entourage selected in the entourage manager. InitSubWndState turns on
 * the toggle matching curSubGUIType, then SwitchSubWnd reads the toggles back, so tab clicks and
 * opening the window go through the same switch. HandEvent binds the red-point and open-function
 * refreshes while the window is bound and unbinds them in the same pairs. Update polls the
 * selection each frame, so a selection made by clicking a list cell changes the model without an
 * event.
 */
using UnityEngine;
public class NewEntourageMainWnd : GUIBase
{
    /// <summary>
    /// 功能按钮
    /// </summary>
    public UIToggle[] functionTogg = new UIToggle[5];
    /// <summary>
    /// 符文按钮
    /// </summary>
    public CanDisButton HeroRune;
    /// <summary>
    /// 二级面板
    /// </summary>
    public EntourageExampleSubWnd entourageSubWnd;
    /// <summary>
    /// 模型
    /// </summary>
    public UITexture modelTextrue;
    /// <summary> 角色升级红点 </summary>
    public GameObject herobaseRedPoint;
    /// <summary> 技能升级红点 </summary>
    public GameObject heroSkillRedPoint;
    /// <summary> 星级升 </summary>
    public GameObject heroStartPoint;
    /// <summary> 羁绊升级红点 </summary>
    public GameObject heroLinkRedPoint;
    /// <summary> 当前显示的数据 </summary>
    protected NewEntourageInfo curNewEntourageInfo;
    /// <summary> 上次显示的模型 </summary>
    protected int lastTryPreviewID;
    /// <summary> 待记录的当前打开的类型 </summary>
    protected OpenType curOpen;
    /// <summary>
    /// 功能切换编号
    /// </summary>
    public enum OpenType
    {
        /// <summary> 基础信息 </summary>
        BRIEF,
        /// <summary> 技能 </summary>
        SKILL,
        /// <summary> 升星 </summary>
        STAR,
        /// <summary> 羁绊 </summary>
        FETTERS,
        /// <summary> 符文 </summary>
        HERORUNE,
    }

    /// <summary>
    /// Defaults the page to the brief one and asks the server for every entourage's details.
    /// </summary>
    protected void Awake()
    {
        mutualExclusion = true;
        curSubGUIType = SubGUIType.ENTOURAGE_BRIEF;
        GameCenter.newentourageMng.C2S_EntourageAllList(NewEntourageActionType.ASKALLDETEILS);
        for (int i = 0; i < functionTogg.Length; ++i)
        {
            // Each toggle click runs SwitchSubWnd, which ignores the clicked object and reads all
            // toggle values.
            UIEventListener.Get(functionTogg[i].gameObject).onClick = SwitchSubWnd;
        }
    }
    /// <summary>
    /// Refreshes the rune button's lock state and the red points right away, since the bound events
    /// only fire on later changes.
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();
        SetSysOpenFun();
        UpdateRedPointFun();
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
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += BaseUpdate;
            GameCenter.mainPlayerMng.UpdateRedPointFun += UpdateRedPointFun;
            GameCenter.newentourageMng.OnSelectionEntourageChangeEvent += UpdateRedPointFun;
            GameCenter.mainPlayerMng.UpdateNewOpenFun += this.SetSysOpenFun;
        }
        else
        {
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= BaseUpdate;
            GameCenter.mainPlayerMng.UpdateRedPointFun -= UpdateRedPointFun;
            GameCenter.newentourageMng.OnSelectionEntourageChangeEvent -= UpdateRedPointFun;
            GameCenter.mainPlayerMng.UpdateNewOpenFun -= this.SetSysOpenFun;
        }
    }
    /// <summary>
    /// 系统开放
    /// </summary>
    protected void SetSysOpenFun()
    {
        SysOpenRef ref1 = ConfigMng.Instance.GetSysOpenRef(FunctionType.HeroRune);
        if (ref1 != null)
        {
            // Without a HeroRune config entry the button keeps its current state. With one, the
            // open flag and the entry's text are passed together.
            HeroRune.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.HeroRune), ref1.text);
        }
    }
    void Update()
    {
        // The preview only reruns when the selected ConfigID differs from the last one tried, so
        // the model is not rebuilt every frame.
        if (GameCenter.newentourageMng.CurSelectNewEntourageInfo != null  && lastTryPreviewID != GameCenter.newentourageMng.CurSelectNewEntourageInfo.ConfigID && modelTextrue != null)
        { 
            GameCenter.previewManager.TryPreviewSingelEntourage(GameCenter.newentourageMng.CurSelectNewEntourageInfo, modelTextrue);
            lastTryPreviewID = GameCenter.newentourageMng.CurSelectNewEntourageInfo.ConfigID;
        }
    }
    /// <summary>
    /// 直接刷新本窗口的状态,一般对应多个带状态界面关闭与开启,效果上来看是只开启一个
    /// </summary>
    protected override void InitSubWndState()
    {
        base.InitSubWndState();
        switch (curSubGUIType)
        {
            // Each case turns on the toggle for its page: BRIEF uses index 0, EQ 1, STAR 2,
            // FETTERS 3 and HERORUNE 4. A case whose toggle is unassigned does nothing.
            case SubGUIType.ENTOURAGE_BRIEF:
                if (functionTogg[0] != null)
                {
                    functionTogg[0].value = true;
                    entourageSubWnd.gameObject.SetActive(true);
                    modelTextrue.gameObject.SetActive(true);
                    SwitchToSubWnd(SubGUIType.ENTOURAGE_BRIEF);
                }
            	break;
            case SubGUIType.ENTOURAGE_EQ:
                if (functionTogg[1] != null)
                {
                    functionTogg[1].value = true;
                    modelTextrue.gameObject.SetActive(true);
                    entourageSubWnd.gameObject.SetActive(true);
                    SwitchToSubWnd(SubGUIType.ENTOURAGE_EQ);
                }
                break;
            case SubGUIType.ENTOURAGE_STAR:
                if (functionTogg[2] != null)
                {
                    functionTogg[2].value = true;
                    modelTextrue.gameObject.SetActive(true);
                    entourageSubWnd.gameObject.SetActive(true);
                    SwitchToSubWnd(SubGUIType.ENTOURAGE_STAR);
                }
                break;
            case SubGUIType.ENTOURAGE_FETTERS:
                if (functionTogg[3] != null)
                {
                    functionTogg[3].value = true;
                    modelTextrue.gameObject.SetActive(true);
                    entourageSubWnd.gameObject.SetActive(true);
                    SwitchToSubWnd(SubGUIType.ENTOURAGE_FETTERS);
                }
                break;
            case SubGUIType.HERORUNE:
                if (functionTogg[4] != null)
                {
                    functionTogg[4].value = true;
                    modelTextrue.gameObject.SetActive(true);
                    entourageSubWnd.gameObject.SetActive(true);
                    SwitchToSubWnd(SubGUIType.HERORUNE);
                }
                break;
        }
        // Passing null is enough because SwitchSubWnd reads the toggle values, so the page is
        // switched again from the toggle state just set.
        SwitchSubWnd(null);
    }
    private void SwitchSubWnd(GameObject go)
    {
        // The first toggle that is on wins. For example, if only functionTogg[2] is on, curOpen
        // becomes STAR.
        for (int i = 0; i < functionTogg.Length; ++i)
        {
            if (functionTogg[i].value)
            {
                curOpen = (OpenType)i;
                break;
            }
        }
        switch (curOpen)
        {
            case OpenType.BRIEF:
                modelTextrue.gameObject.SetActive(true);
                entourageSubWnd.gameObject.SetActive(true);
                SwitchToSubWnd(SubGUIType.ENTOURAGE_BRIEF);
                break;
            // The SKILL tab shows the ENTOURAGE_EQ page.
            case OpenType.SKILL:
                modelTextrue.gameObject.SetActive(true);
                entourageSubWnd.gameObject.SetActive(true);
                SwitchToSubWnd(SubGUIType.ENTOURAGE_EQ);
                break;
            case OpenType.STAR:
                modelTextrue.gameObject.SetActive(true);
                entourageSubWnd.gameObject.SetActive(true);
                SwitchToSubWnd(SubGUIType.ENTOURAGE_STAR);
                break;
            case OpenType.FETTERS:
                modelTextrue.gameObject.SetActive(true);
                entourageSubWnd.gameObject.SetActive(true);
                SwitchToSubWnd(SubGUIType.ENTOURAGE_FETTERS);
                break;
            case OpenType.HERORUNE:
                modelTextrue.gameObject.SetActive(true);
                entourageSubWnd.gameObject.SetActive(true);
                SwitchToSubWnd(SubGUIType.HERORUNE);
                break;
            default:
                break;
        }
    }
    protected void BaseUpdate(ActorBaseTag tag, int _value, bool _state)
    {
        // Only coin changes refresh the red points. Other base tags are ignored.
        switch (tag)
        {
            case ActorBaseTag.Coin:
                UpdateRedPointFun();
                break;
        }
    }
    protected void UpdateRedPointFun()
    {
        // With no selection nothing is changed, so the points keep their last state.
        curNewEntourageInfo = GameCenter.newentourageMng.CurSelectNewEntourageInfo;
        if (curNewEntourageInfo != null)
        {
            if (herobaseRedPoint != null)
            {
                // Every tab point requires the entourage to be active, and the level point also
                // needs HeroUpgrade open.
                herobaseRedPoint.SetActive(curNewEntourageInfo.CanLevel && curNewEntourageInfo.IsActive && GameCenter.mainPlayerMng.IsOpenFun(FunctionType.HeroUpgrade));
            }
            if (heroSkillRedPoint != null)
            {
                heroSkillRedPoint.SetActive(curNewEntourageInfo.CanUpSkill && curNewEntourageInfo.IsActive);
            }
            if (heroStartPoint != null)
            {
                // The star tab lights for either a star upgrade or an awaken-star upgrade.
                heroStartPoint.SetActive((curNewEntourageInfo.CanUpStar || curNewEntourageInfo.CanUpAwakenStar) && curNewEntourageInfo.IsActive);
            }
            if (heroLinkRedPoint != null)
            {
                heroLinkRedPoint.SetActive(curNewEntourageInfo.FettersCanLvUp && curNewEntourageInfo.IsActive);
            }
            if (HeroRune != null)
            {
                // The rune button's point comes from the manager's own check of the current
                // selection.
                HeroRune.SetRedPoint(GameCenter.newentourageMng.CurSelectInfoRedPoint());
            }
        }
    }
}
