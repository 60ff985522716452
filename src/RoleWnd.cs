/*
 * Hosts the role window's tabbed sub-windows: a toggle array picks which SubGUIType is shown, lock
 * overlays cover tabs whose function is not yet open, and red dots mark tabs with pending tips.
 * Awake wires every toggle to SwitchSubWnd. OnOpen hides the reincarnation tab when needed and
 * calls SetSysOpenFun, which in turn redraws the red dots, and while bound the player manager's
 * open-function and red-point events re-run these two. InitSubWndState works the other way,
 * selecting the toggle for a preset curSubGUIType. Toggle indices and ChildType values must stay
 * in the same order, because both directions cast between them.
 */
using UnityEngine;


/// <summary>
/// 角色界面
/// </summary>
public class RoleWnd : GUIBase
{
    /// <summary>
    /// Values serve as indices into arrayToggle, so member order must match the toggle order in the
    /// prefab.
    /// </summary>
    public enum ChildType :int
    {
        /// <summary>
        /// 属性
        /// </summary>
        Property,
        /// <summary>
        /// 技能
        /// </summary>
        Skill,
        /// <summary>
        /// 灵魂链接
        /// </summary>
        Link,
        /// <summary>
        /// 时装
        /// </summary>
        Fishion,
        /// <summary>
        /// 神器
        /// </summary>
        Artifact,
        /// <summary>
        /// 转生
        /// </summary>
        Reincarnation,
        /// <summary>
        /// Talent, Element and LEGENDARYLEVEL take values 6 to 8, so a nine-toggle array covers
        /// every member.
        /// </summary>
        Talent,
        Element,
        LEGENDARYLEVEL
    }

    /// <summary>
    /// 标签数组
    /// </summary>
    public UIToggle[] arrayToggle = null;

    /// <summary>
    /// 灵魂链接小红点
    /// </summary>
    public GameObject redPointLink;
    /// <summary>
    /// 时装小红点
    /// </summary>
    public GameObject redPointFishion;
    /// <summary>
    /// 技能小红点
    /// </summary>
    public GameObject redPointSkill;
    /// <summary>
    /// 转生小红点
    /// </summary>
    public GameObject redPointReincarnation;
    /// <summary>
    /// 神器小红点
    /// </summary>
    public GameObject redPointArtifact;
    /// <summary>
    /// 元素
    /// </summary>
    public GameObject redPointElement;
    /// <summary>
    /// 天赋
    /// </summary>
    public GameObject redPointTalent;
    /// <summary>
    /// 传奇像章
    /// </summary>
    public GameObject redPointPeakedness;


    #region 系统开启部分
    /// <summary>
    /// 时装开启
    /// </summary>
    public GameObject fashionCanOpen;
    /// <summary>
    /// 技能系统
    /// </summary>
    public GameObject skillCanOpen;
    /// <summary>
    /// 神器系统
    /// </summary>
    public GameObject ArtifactSkills;
    /// <summary>
    /// 元素系统
    /// </summary>
    public GameObject elementCanOpen;
    /// <summary>
    /// 天赋系统
    /// </summary>
    public GameObject talentCanOpen;

    /// <summary>
    /// Lock overlay for the legendary tab, shown while that function is not open.
    /// </summary>
    public GameObject peakednessCanOpen;
    /// <summary>
    /// 时装
    /// </summary>
    public UILabel fashionLable;

    /// <summary>
    /// 神器
    /// </summary>
    public UILabel ArtifactLable;
    /// <summary>
    /// 技能
    /// </summary>
    public UILabel skillLabel;
    /// <summary>
    /// 元素
    /// </summary>
    public UILabel elementLabel;
    /// <summary>
    /// 天赋
    /// </summary>
    public UILabel talentLabel;

    /// <summary>
    /// Unlock hint for the legendary tab, filled from the system-open config text.
    /// </summary>
    public UILabel peakednessLabel;
    #endregion

    #region 转身界面

    /// <summary>
    /// 系统开启部分
    /// </summary>
    public GameObject reincarnationOpen;
    /// <summary>
    /// 转生开启文字
    /// </summary>
    public UILabel reincarnationOpenLab;
    #endregion
    #region 传奇装备界面

    /// <summary>
    /// 传奇背景图
    /// </summary>
    public GameObject peakednessBg;

    #endregion


    /// <summary>
    /// Defaults to the property tab when nothing preset a sub-window type. Every entry in
    /// arrayToggle must be assigned, since each one is dereferenced here.
    /// </summary>
    void Awake()
    {
        if (curSubGUIType == SubGUIType.NONE)
        {
            curSubGUIType = SubGUIType.PROPERTY;
        }
        mutualExclusion = true;

        for (int i = 0; i < arrayToggle.Length; i++)
        {
            UIEventListener.Get(arrayToggle[i].gameObject).onClick = SwitchSubWnd;
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        // The reincarnation tab is indexed only when there are exactly nine toggles. It is hidden
        // once GetTime reaches the profession's reincarnation count minus one; for example, a
        // count of 5 gives num 4, so GetTime 3 shows the tab and GetTime 4 hides it.
        if (arrayToggle.Length==9)
        {
            int num = ConfigMng.Instance.GetReincarnationCountNum(GameCenter.mainPlayerMng.MainPlayerInfo.Prof) - 1;
            arrayToggle[(int)ChildType.Reincarnation].gameObject.SetActive(GameCenter.reincarnationMng.GetTime < num);
        }
        SetSysOpenFun();
    }

    /// <summary>
    /// The bind and unbind lists must match, so that a closed window stops receiving player
    /// updates.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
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
    /// 系统开启
    /// </summary>
    protected void SetSysOpenFun()
    {
        //设置子系统开启
        fashionCanOpen.SetActive(!GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Fishion));
        // Each overlay is shown while its function is not open and is paired with that function's
        // config text. None of these fields are null-checked, so all must be assigned. The method
        // ends with setRedPoint because the red dots depend on open state.
        fashionLable.text = ConfigMng.Instance.GetSysOpenRef(FunctionType.Fishion).text;
        skillCanOpen.SetActive(!GameCenter.mainPlayerMng.IsOpenFun(FunctionType.SkillUpGrade));
        skillLabel.text = ConfigMng.Instance.GetSysOpenRef(FunctionType.SkillUpGrade).text;

        ArtifactLable.text = ConfigMng.Instance.GetSysOpenRef(FunctionType.ArtifactSkills).text;
        ArtifactSkills.SetActive(!GameCenter.mainPlayerMng.IsOpenFun(FunctionType.ArtifactSkills));

        reincarnationOpen.SetActive(!GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Reincarnation));
        reincarnationOpenLab.text = ConfigMng.Instance.GetSysOpenRef(FunctionType.Reincarnation).text;

        elementCanOpen.SetActive(!GameCenter.mainPlayerMng.IsOpenFun(FunctionType.ELEMENT));
        elementLabel.text = ConfigMng.Instance.GetSysOpenRef(FunctionType.ELEMENT).text;

        talentCanOpen.SetActive(!GameCenter.mainPlayerMng.IsOpenFun(FunctionType.TALENT));
        talentLabel.text = ConfigMng.Instance.GetSysOpenRef(FunctionType.TALENT).text;

        peakednessCanOpen.SetActive(!GameCenter.mainPlayerMng.IsOpenFun(FunctionType.LEGENDARYLEVEL));
        peakednessLabel.text = ConfigMng.Instance.GetSysOpenRef(FunctionType.LEGENDARYLEVEL).text;

        setRedPoint();
    }

    /// <summary>
    /// 切换子界面
    /// </summary>
    /// <param name="_go"></param>
    protected void SwitchSubWnd(GameObject _go)
    {
        // Takes the first toggle whose value is on and treats its index as the ChildType; with
        // none on, it stays Property. For example, an active fifth toggle (index 4) opens the
        // artifact sub-window.
        ChildType curType = ChildType.Property;
        for (int i = 0; i < arrayToggle.Length; i++)
        {
            if (arrayToggle[i].value)
            {
                curType = (ChildType)i;
                break;
            }
        }
        switch (curType)
        {
            case ChildType.Property:
                SwitchToSubWnd(SubGUIType.PROPERTY);
                break;
                case ChildType.Artifact:
                SwitchToSubWnd(SubGUIType.ARTIFACT);
                break;
            case ChildType.Link:
                    SwitchToSubWnd(SubGUIType.LINK);
                break;
            case ChildType.Fishion:
                    SwitchToSubWnd(SubGUIType.CLOTH);
                break;
            case ChildType.Skill:
                    SwitchToSubWnd(SubGUIType.SKILL);
                break;
            case ChildType.Reincarnation:
                SwitchToSubWnd(SubGUIType.REINCARNATION);
                break;
            case ChildType.Talent:
                SwitchToSubWnd(SubGUIType.TALENT);
                break;
            case ChildType.Element:
                SwitchToSubWnd(SubGUIType.ELEMENT);
                break;
            case ChildType.LEGENDARYLEVEL:
                SwitchToSubWnd(SubGUIType.LEGENDARYLEVEL);
                break;
        }
        //设置传奇背景图
        if (peakednessBg != null)
        {
            // The legendary background shows only on its own tab.
            peakednessBg.SetActive(curType == ChildType.LEGENDARYLEVEL);
        }
    }

    /// <summary>
    /// Selects the toggle and sub-window matching a curSubGUIType set before opening. The array
    /// must be long enough for that index, and a null toggle there skips both steps. Types not
    /// listed only update the background.
    /// </summary>
    protected override void  InitSubWndState()
    {
        base.InitSubWndState();
        switch (curSubGUIType)
        {
            case SubGUIType.PROPERTY:
                if (arrayToggle[(int)ChildType.Property] != null)
                {
                    arrayToggle[(int)ChildType.Property].value = true;
                    SwitchToSubWnd(SubGUIType.PROPERTY);
                }
                break;
                case SubGUIType.ARTIFACT:
                if (arrayToggle[(int)ChildType.Artifact] != null)
                {
                    arrayToggle[(int)ChildType.Artifact].value = true;
                    SwitchToSubWnd(SubGUIType.ARTIFACT);
                }
                break;
            case SubGUIType.LINK:
                if (arrayToggle[(int)ChildType.Link] != null)
                {
                    arrayToggle[(int)ChildType.Link].value = true;
                    SwitchToSubWnd(SubGUIType.LINK);
                }
                break;
            case SubGUIType.CLOTH:
                if (arrayToggle[(int)ChildType.Fishion] != null)
                {
                    arrayToggle[(int)ChildType.Fishion].value = true;
                    SwitchToSubWnd(SubGUIType.CLOTH);
                }
                break;
            case SubGUIType.SKILL:
                if (arrayToggle[(int)ChildType.Skill] != null)
                {
                    arrayToggle[(int)ChildType.Skill].value = true;
                    SwitchToSubWnd(SubGUIType.SKILL);
                }
                break;
                case SubGUIType.REINCARNATION:
                if (arrayToggle[(int)ChildType.Reincarnation] != null)
                {
                    arrayToggle[(int)ChildType.Reincarnation].value = true;
                    SwitchToSubWnd(SubGUIType.REINCARNATION);
                }
                break;
            case SubGUIType.TALENT:
                if (arrayToggle[(int)ChildType.Talent] != null)
                {
                    arrayToggle[(int)ChildType.Talent].value = true;
                    SwitchToSubWnd(SubGUIType.TALENT);
                }
                break;
            case SubGUIType.ELEMENT:
                if (arrayToggle[(int)ChildType.Element] != null)
                {
                    arrayToggle[(int)ChildType.Element].value = true;
                    SwitchToSubWnd(SubGUIType.ELEMENT);
                }
                break;
            case SubGUIType.LEGENDARYLEVEL:
                if (arrayToggle[(int)ChildType.LEGENDARYLEVEL] != null)
                {
                    arrayToggle[(int)ChildType.LEGENDARYLEVEL].value = true;
                    SwitchToSubWnd(SubGUIType.LEGENDARYLEVEL);
                }
                break;
        }
        //设置传奇背景图
        if (peakednessBg != null)
        {
            peakednessBg.SetActive(curSubGUIType == SubGUIType.LEGENDARYLEVEL);
        }
    }

    /// <summary>
    /// Every dot except the soul link one also requires its function to be open. The artifact dot
    /// also lights for awakening tips, and the legendary dot lights for either of its two tags.
    /// </summary>
    public void setRedPoint()
    {
        if (redPointLink!=null)
        {
            redPointLink.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.SoulLink));
        }
        if (redPointFishion != null)
        {
            redPointFishion.SetActive( GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Fishion)&&GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Fashion));
        }
        if (redPointSkill != null)
        {
            redPointSkill.SetActive(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.SkillUpGrade) && GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Skill));
        }
        if (redPointArtifact != null)
        {
            redPointArtifact.SetActive(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.ArtifactSkills)&&( GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Artifact) || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.ArtifactTalent)));
        }
        if (redPointReincarnation!=null )
        {
            redPointReincarnation.SetActive(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Reincarnation) &&GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Reincarnation));
        }
        if (redPointElement!=null )
        {
            redPointElement.SetActive(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.ELEMENT) && GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Element));
        }
        if (redPointTalent!=null)
        {
            redPointTalent.SetActive(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.TALENT) && GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Talent));
        }
        if (redPointPeakedness != null)
        {
            redPointPeakedness.SetActive(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.LEGENDARYLEVEL) && (GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.LegendaryLevel) || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.LegendaryCanUp)));
        }
    }
}
