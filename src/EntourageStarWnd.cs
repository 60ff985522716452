/*
 * Shows the star-up panel for the selected entourage: the star slider, the soul-stone count
 * against its requirement, the level requirement, the power gain for the next star, and a line
 * naming the skill and bond tied to it. As a SubWnd, it draws on OnOpen from the manager's current
 * selection. HandEvent binds Refresh to backpack updates and selection changes. Refresh also hooks
 * itself to the shown info's own OnStarUpdata event. The star button sends an upgrade request only
 * once the entourage's level reaches the star-up requirement.
 */
using System.Collections.Generic;
using UnityEngine;

public class EntourageStarWnd : SubWnd
{
    [Header("星级条")]
    public UISlider starProgressBar;
    [Header("升星战力提升")]
    public UILabel figthLab;
    public UILabel levStartDesLab;
    [Header("进阶按钮")]
    public UIButton buttonStar;
    public UISprite redPointSpr;
    [Header("进阶所需")]
    public UILabel stoneNumLab;
    public UILabel desLevLab;
    public UISprite stoneSpr;
    public UISprite stoneSprFrame;

    public UIButton getBtn;
    [Header("是否满星")]
    public GameObject unMaxObj;
    public GameObject maxObj;
    public GameObject canAwakenObj;

    /// <summary>
    /// UpdateInfo sets this, but Refresh overwrites it with the manager's current selection, so the
    /// manager's value is what gets drawn.
    /// </summary>
    protected NewEntourageInfo curNewEntourageInfo;

    protected void Awake()
    {
        UIEventListener.Get(buttonStar.gameObject).onClick = ClickStarBtn;
        UIEventListener.Get(getBtn.gameObject).onClick = ClickGetBtn;
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        UpdateInfo(GameCenter.newentourageMng.CurSelectNewEntourageInfo);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind) {
            GameCenter.inventoryMng.OnBackpackUpdate += Refresh;
            GameCenter.newentourageMng.OnSelectionEntourageChangeEvent += Refresh;
        } else {
            GameCenter.inventoryMng.OnBackpackUpdate -= Refresh;
            GameCenter.newentourageMng.OnSelectionEntourageChangeEvent -= Refresh;
        }
    }

    public void ClickStarBtn(GameObject go)
    {
        if (curNewEntourageInfo != null)
        {
            // Otherwise message 627 is shown. The upgrade request is keyed by config ID with the
            // ASKUPGRADE action.
            if (curNewEntourageInfo.CurLevel >= curNewEntourageInfo.StarUpNeedLev)
            {
                GameCenter.newentourageMng.C2S_Entourage(curNewEntourageInfo.ConfigID, NewEntourageActionType.ASKUPGRADE);
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(627);
            }
        }
    }

    public void ClickGetBtn(GameObject go)
    {
        GameCenter.messageMng.AddClientMsg(595);
    }

    public void UpdateInfo(NewEntourageInfo _info)
    {
        // A null info only logs an error and leaves the previous view in place.
        if (_info != null)
        {
            curNewEntourageInfo = _info;
            Refresh();
        }
        else
        {
            Debug.LogError("EntourageStarWnd:  _info 为空");
        }
    }


    protected void Refresh()
    {
        curNewEntourageInfo = GameCenter.newentourageMng.CurSelectNewEntourageInfo;
        if (curNewEntourageInfo == null) { return; }
        if (curNewEntourageInfo != null)
        {
            // Removing before adding keeps repeated refreshes from stacking handlers on the same
            // info object.
            curNewEntourageInfo.OnStarUpdata -= Refresh;
            curNewEntourageInfo.OnStarUpdata += Refresh;
        }
        if (redPointSpr != null)
        {
            redPointSpr.gameObject.SetActive(curNewEntourageInfo.CanUpStar);
        }
        if (buttonStar != null) { buttonStar.gameObject.SetActive(curNewEntourageInfo.IsActive); }
        // A preview EquipmentInfo for the soul item supplies the icon name and frame colour shown
        // beside the count.
        EquipmentInfo soulInfo = new EquipmentInfo(curNewEntourageInfo.NeedSoulId, EquipmentBelongTo.PREVIEW, 0);
        // Slider fraction out of 6; for example, 4 stars give about 0.67.
        starProgressBar.value = curNewEntourageInfo.CurStarNum / 6f;
        string str = string.Empty;
        // The count is bold. Its first colour tag depends on whether the held souls reach the
        // requirement; the requirement part uses the same tag either way.
        if (curNewEntourageInfo.CurSoulNum >= curNewEntourageInfo.StarUpNeedSoulNum)
        {
            str = "[b][0DB300FF]" + curNewEntourageInfo.CurSoulNum.ToString() + "/[0DB300FF]" + curNewEntourageInfo.StarUpNeedSoulNum.ToString();
        }
        else
        {
            str = "[b][FF0000FF]" + curNewEntourageInfo.CurSoulNum.ToString() + "/[0DB300FF]" + curNewEntourageInfo.StarUpNeedSoulNum.ToString();
        }
        stoneNumLab.text = str;
        stoneSpr.spriteName = soulInfo.IconName;
        stoneSprFrame.color = soulInfo.ItemColor;
        if (desLevLab != null) { 
            int lv = curNewEntourageInfo.StarUpNeedLev;
            desLevLab.text = ConfigMng.Instance.GetTextReplaceConfigRef(201).textReplace.Replace("#0#", lv.ToString());
        }
        if (figthLab != null)
        {
            // At or above the star limit in para 1093, the unmax block is hidden and quality picks
            // the end state: below 6 shows maxObj, otherwise canAwakenObj. The method returns
            // here, so the skill and bond line is not updated.
            if (curNewEntourageInfo.CurStarNum >= ConfigMng.Instance.GetParaRef(1093).val)
            {
                unMaxObj.SetActive(false);
                if (curNewEntourageInfo.quility < 6) { maxObj.SetActive(true); canAwakenObj.SetActive(false); } 
                else { maxObj.SetActive(false); canAwakenObj.SetActive(true); }
                return;
            }
            // Same rule as the awaken panel: rows indexed by normal plus awaken stars, and the
            // gain is the next multiplier's power minus the current one's.
            float timesa = ConfigMng.Instance.GetEntourageFightStarRef(curNewEntourageInfo.CurStarNum + curNewEntourageInfo.CurAwakenStarNum).propTimes;
            float timesb = ConfigMng.Instance.GetEntourageFightStarRef(curNewEntourageInfo.CurStarNum + curNewEntourageInfo.CurAwakenStarNum + 1).propTimes;
            float figth1 = curNewEntourageInfo.StarPropFightingNum * timesa;
            float figth2 = curNewEntourageInfo.StarPropFightingNum * timesb;
            figthLab.text = (figth2 - figth1).ToString();
            unMaxObj.SetActive(true);
            maxObj.SetActive(false);
            canAwakenObj.SetActive(false);
        }
        if (levStartDesLab != null)
        {
            string skillDes = ConfigMng.Instance.GetTextReplaceConfigRef(203).textReplace;
            string bondDes = ConfigMng.Instance.GetTextReplaceConfigRef(202).textReplace;
            // Names the skill at index CurStarNum, the one tied to the next star; if the list is
            // too short, the skill line is dropped.
            if (curNewEntourageInfo.SkillList.Count > curNewEntourageInfo.CurStarNum)
            {
                skillDes = skillDes.Replace("#0#", curNewEntourageInfo.SkillList[curNewEntourageInfo.CurStarNum].skillName);
            }
            else
            {
                skillDes = string.Empty;
            }
            List<FiliationRef> listFiliation = ConfigMng.Instance.GetFiliationListRef(curNewEntourageInfo.ConfigID);
            // Uses filiation entry CurStarNum - 1, so at least one star is needed; for example, 2
            // stars read entry 1.
            if (listFiliation.Count >= curNewEntourageInfo.CurStarNum&& curNewEntourageInfo.CurStarNum>0)
            {
                EntourageRef entr = ConfigMng.Instance.GetEntourageRef(listFiliation[curNewEntourageInfo.CurStarNum - 1].targetEntourageId);
                bondDes = bondDes.Replace("#0#", entr.petname);
            }
            else
            {
                bondDes = string.Empty;
            }

            // Without a skill line only the bond text is shown, so no leading newline appears.
            if (string.IsNullOrEmpty(skillDes))
            {
                levStartDesLab.text = bondDes;
            }
            else
            {
                levStartDesLab.text = skillDes + "\n" + bondDes;
            }
        }
    }
}
