/*
 * Shows the selected entourage's rune page. For an owned entourage it displays level, step,
 * attribute slots, upgrade material and step bonus from rune configs; otherwise it shows only the
 * inactive view. Buttons send level-up, step-up or recast requests to the entourage manager.
 * Level-up and step-up set IsOnClick, so the next Refresh, from opening or a selection-change
 * event, replays the upgrade effect once. Recast opens a confirm panel whose two buttons map to
 * recast types 0 and 1.
 */
using System;
using UnityEngine;

public class HeroRuneSubWnd : SubWnd
{
    public GameObject activeObj;
    public GameObject unActiveObj;
    /// <summary>
    /// RefreshAttr fills these five slots from the open config only when its list has exactly this
    /// many entries. It then overlays the entourage's own properties by index.
    /// </summary>
    public HeroRuneAttrItem[] attrList = new HeroRuneAttrItem[5];
    public UILabel lvLab;
    public UILabel orderLab;
    public ItemUI matrielIcon;
    public UILabel matrielLab;
    public UILabel matrielCountLab;
    public UILabel attrBonusLab;
    public UILabel attrBonusNextLab;
    public UIButton upOrderBtn;
    public UIButton recastBtn;
    public GameObject recastObj;
    public UIButton recastNum8Btn;
    public UILabel recastNum8Lab;
    public UIButton recastNum10Btn;
    public UILabel recastNum10Lab;
    public UIButton closeBtn;
    public HeroRuneMatrielItem costMatrielItemColl;
    public UIButton upLvBtn;
    public GameObject upEffect;
    public UIButton getMatrielBtn;

    protected NewEntourageInfo curInfo;
    protected HeroRuneRef heroRune;
    protected HeroRuneOpenRef heroRuneOpen;
    protected EquipmentRef item;
    protected HeroRuneUpGradeTwoRef heroRuneUpGrade2;
    protected HeroRuneUpGradeTwoRef heroRuneUpGrade2Next;
    protected HeroRuneUpGradeOneRef heroRuneUpGrade1;

    /// <summary>
    /// Set by the level and step buttons and cleared by every other action, so only a refresh that
    /// follows an upgrade request plays the effect.
    /// </summary>
    protected bool IsOnClick;
    private void Awake()
    {
        if (upOrderBtn != null)
            UIEventListener.Get(upOrderBtn.gameObject).onClick = OnClickHeroUpOrder;
        if (recastBtn != null)
            UIEventListener.Get(recastBtn.gameObject).onClick = OnClickHeroRecast;
        if (recastNum8Btn != null)
            UIEventListener.Get(recastNum8Btn.gameObject).onClick = OnClickHeroRecastConfirm1;
        if (recastNum10Btn != null)
            UIEventListener.Get(recastNum10Btn.gameObject).onClick = OnClickHeroRecastConfirm2;
        if (upLvBtn != null)
            UIEventListener.Get(upLvBtn.gameObject).onClick = OnClickHeroUpLv;
        if (closeBtn != null)
            UIEventListener.Get(closeBtn.gameObject).onClick = delegate
            {
                recastObj.SetActive(false);
                IsOnClick = false;
            };
        if (getMatrielBtn != null)
            UIEventListener.Get(getMatrielBtn.gameObject).onClick = delegate
            {
                IsOnClick = false;
                GameCenter.uIMng.SwitchToUI(GUIType.HEROCARD, GUIType.NONE);
                GameCenter.randomChestMng.curOpenHeroCardRuneType = 1;
            };
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // Resets the recast panel, effect and flag on each open, so no stale effect plays.
        recastObj.SetActive(false);
        upEffect.SetActive(false);
        IsOnClick = false;
        Refresh();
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
            GameCenter.newentourageMng.OnSelectionEntourageChangeEvent += Refresh;
        }
        else
        {
            GameCenter.newentourageMng.OnSelectionEntourageChangeEvent -= Refresh;
        }
    }

    void Refresh()
    {
        // With no selection, the previous display stays as it is.
        if (GameCenter.newentourageMng.CurSelectNewEntourageInfo == null)
            return;

        curInfo = GameCenter.newentourageMng.CurSelectNewEntourageInfo;

        if (curInfo.GetCanHave)
        {
            activeObj.SetActive(true);
            unActiveObj.SetActive(false);

            if (lvLab != null)
                lvLab.text = curInfo.GetLv.ToString();
            if (orderLab != null)
                orderLab.text = curInfo.GetStep.ToString();

            if (curInfo != null)
            {
                // The rune config is keyed by profession and the open config by quality. The level
                // table is keyed by GetLv and the step tables by GetStep and GetStep + 1. The
                // next-step entry can be null, which RefreshMatriel checks.
                heroRune = ConfigMng.Instance.GetHeroRuneRef(curInfo.Prof);
                heroRuneOpen = ConfigMng.Instance.GetHeroRuneOpenRef(curInfo.quility);
                item = ConfigMng.Instance.GetEquipmentRef(heroRune.propsid);
                heroRuneUpGrade1 = ConfigMng.Instance.GetHeroRuneUpGradeOneRef(curInfo.GetLv);
                heroRuneUpGrade2 = ConfigMng.Instance.GetHeroRuneUpGradeTwoRef(curInfo.GetStep);

                heroRuneUpGrade2Next = ConfigMng.Instance.GetHeroRuneUpGradeTwoRef(curInfo.GetStep + 1);
            }

            if (IsOnClick)
            {
                // Switching off and then on restarts the effect even if it is still active.
                upEffect.SetActive(false);
                upEffect.SetActive(true);
                IsOnClick = false;
            }
            RefreshAttr();
            RefreshMatriel();
        }
        else
        {
            activeObj.SetActive(false);
            unActiveObj.SetActive(true);
        }
    }
    private void RefreshAttr()
    {
        var PropertyList = heroRuneOpen.atrrList;
        if (PropertyList.Count == attrList.Length)
        {
            for (int i = 0; i < PropertyList.Count; i++)
            {
                attrList[i].SetData(PropertyList[i], false);
            }
        }
        else
        {
            // Only logs on a count mismatch; the base pass is skipped but the overlay below still
            // runs.
            Debug.LogError("数据长度不一致");
        }

        var NewPropertyList = curInfo.GetPropertyList;
        // Owned properties replace the base entries in the first slots, flagged with true.
        for (int i = 0; i < NewPropertyList.Count; i++)
        {
            attrList[i].SetData(NewPropertyList[i], true);
        }
    }
    private void RefreshMatriel()
    {
        if (matrielIcon != null)
        {
            EquipmentInfo info = new EquipmentInfo(item.id, EquipmentBelongTo.PREVIEW, 0);
            matrielIcon.FillInfo(info);
        }
        if (matrielLab != null)
        {
            matrielLab.text = item.name;
        }
        if (matrielCountLab != null)
        {   //字色  needItemNumOne <= order  green ,else red
            // Green when the inventory holds at least needItemNumOne of the rune item for the
            // current step, red otherwise. For example, a need of 5 with 7 held shows a green 5/7.
            matrielCountLab.color = heroRuneUpGrade2.needItemNumOne <= GameCenter.inventoryMng.GetNumberByType(item.id) ? Color.green : Color.red;
            matrielCountLab.text = heroRuneUpGrade2.needItemNumOne + "/" + GameCenter.inventoryMng.GetNumberByType(item.id);
        }
        if (attrBonusLab != null)
        {
            var textRef = ConfigMng.Instance.GetTextReplaceConfigRef(204);
            // propRate is shown as a percentage in place of #0#, so 0.5 displays as 50.
            attrBonusLab.text = textRef.textReplace.Replace("#0#", (heroRuneUpGrade2.propRate * 100).ToString());
        }
        if (attrBonusNextLab != null)
        {
            // Next-step text needs a next-step config and either no step limit (0) or a current
            // step below the limit. Otherwise text 213 is shown, for example with limit 10 at step
            // 10.
            if (heroRuneUpGrade2Next != null && (heroRuneOpen.upgradelimitTwo == 0 || curInfo.GetStep < heroRuneOpen.upgradelimitTwo))
            {
                var textRef = ConfigMng.Instance.GetTextReplaceConfigRef(205);
                attrBonusNextLab.text = textRef.textReplace.Replace("#0#", (heroRuneUpGrade2Next.propRate * 100).ToString());
            }
            else
            {
                var textRef = ConfigMng.Instance.GetTextReplaceConfigRef(213);
                attrBonusNextLab.text = textRef.textReplace;
            }
        }
        // The cost item widget is set only when the level config lists exactly one item.
        if (heroRuneUpGrade1.itemList.Count == 1)
            costMatrielItemColl.SetData(heroRuneUpGrade1.itemList[0]);
    }

    private void OnClickHeroUpOrder(GameObject go)
    {
        GameCenter.newentourageMng.C2S_EntourageRuneUpOrder(curInfo.Prof);
        IsOnClick = true;
    }
    /// <summary>
    /// Opens the recast confirm with prices from parameters 1134 and 1133. The two confirm buttons
    /// send recast types 0 and 1.
    /// </summary>
    private void OnClickHeroRecast(GameObject go)
    {
        IsOnClick = false;
        recastObj.SetActive(true);
        if (recastNum10Lab != null)
            recastNum10Lab.text = ConfigMng.Instance.GetParaRef(1134).val.ToString();
        if (recastNum8Lab != null)
            recastNum8Lab.text = ConfigMng.Instance.GetParaRef(1133).val.ToString();
    }
    private void OnClickHeroRecastConfirm1(GameObject go)
    {
        IsOnClick = false;
        recastObj.SetActive(false);
        GameCenter.newentourageMng.C2S_EntourageRuneRecast(curInfo.Prof, 0);
    }
    private void OnClickHeroRecastConfirm2(GameObject go)
    {
        IsOnClick = false;
        recastObj.SetActive(false);
        GameCenter.newentourageMng.C2S_EntourageRuneRecast(curInfo.Prof, 1);
    }
    private void OnClickHeroUpLv(GameObject go)
    {
        GameCenter.newentourageMng.C2S_EntourageRuneUpLev(curInfo.Prof);
        IsOnClick = true;
    }
}
