/*
 * Drives a five-element upgrade panel: five toggles pick an element, and the panel shows its
 * level, attributes, passive skill and the item costs for activating or levelling it. A toggle
 * click calls RefreshInfo, which copies the element list from elementMng and stores the selected
 * entry back there; FillInfo, bound to elementMng's selection event, reads that entry and redraws
 * everything. Button clicks set an effect flag before sending an activate or level-up request, and
 * the next FillInfo plays the matching effect. The last element in the list is special: its button
 * is offered only after all the others have a level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using st.net.NetBase;

public class ElementSubWnd : SubWnd
{
    public GameObject tipsObj;

    public UILabel nameLab;
    public UILabel lvLab;
    public UILabel leftAttrLab;
    public UILabel rightAttrLab;
    public UILabel passiveSkillNameLab;

    public GameObject activePart;
    public GameObject lvPart;
    public UILabel curLvLab;
    public UILabel curLvDesLab;
    public UILabel nextLvLab;
    public UILabel nextLvDesLab;
    public GameObject unMaxObj;
    public GameObject maxObj;

    public GameObject unActivePart;
    public UILabel unActiveDesLab;

    /// <summary>
    /// The toggle, icon, level and red-point arrays are indexed in parallel with curlist, one slot
    /// per element.
    /// </summary>
    public UIToggle[] togColl = new UIToggle[5];
    public UISpriteEx[] togIconColl = new UISpriteEx[5];
    public UILabel[] togLvColl = new UILabel[5];
    public GameObject[] togRedColl = new GameObject[5];

    public UIButton elementBtn;
    public UILabel elementCostLab;
    public UILabel elementNameLab;
    public GameObject elementIcon;
    protected ItemUI elementItem;

    public UIButton activeBtn;
    public UILabel activeCostLab;
    public UILabel activeNameLab;
    public GameObject activeIcon;
    protected ItemUI activeItem;

    public UIButton upLvBtn;
    public UILabel upLvCostLab;
    public UILabel upLvNameLab;
    public GameObject upLvIcon;
    protected ItemUI upLvItem;

    public GameObject upLvEffect;
    public GameObject actvieEffect;

    private List<ElementInfo> curlist = new List<ElementInfo>();
    private ElementInfo curSelectElementInfo;

    /// <summary>
    /// Set by a button click and consumed by the next FillInfo to play the level-up or activation
    /// effect.
    /// </summary>
    protected bool IsUpLvEffect = false;
    protected bool IsActiveEffect = false;

    void Awake()
    {
        if (elementBtn != null)
        {
            UIEventListener.Get(elementBtn.gameObject).onClick = OnClickElement;
        }
        if (activeBtn != null)
        {
            UIEventListener.Get(activeBtn.gameObject).onClick = OnClickActive;
        }
        if (upLvBtn != null)
        {
            UIEventListener.Get(upLvBtn.gameObject).onClick = OnClickUpLv;
        }
        for (int i = 0; i < this.togColl.Length; i++)
        {
            // Every toggle shares OnClickSelect; which element is picked is read from the toggles'
            // value in RefreshInfo.
            UIEventListener.Get(this.togColl[i].gameObject).onClick = OnClickSelect;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        if (togColl.Length > 0)
        {
            // Sends an OnClick message to the first toggle so its click handling runs as if
            // tapped; InitFiveElement then indexes curlist, which RefreshInfo fills, for each
            // icon.
            this.togColl[0].SendMessage("OnClick", this.togColl[0].gameObject, SendMessageOptions.DontRequireReceiver);
        }
        InitFiveElement();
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
            GameCenter.elementMng.OnElementInfoEvent += RefreshInfo;
            GameCenter.elementMng.OnSelectElementInfoEvent += FillInfo;
        }
        else
        {
            GameCenter.elementMng.OnElementInfoEvent -= RefreshInfo;
            GameCenter.elementMng.OnSelectElementInfoEvent -= FillInfo;
        }
    }

    /// <summary>
    /// Same request as OnClickActive; this button is the one FillInfo shows for the element with ID
    /// 5.
    /// </summary>
    private void OnClickElement(GameObject go)
    {
        IsActiveEffect = true;
        GameCenter.elementMng.C2S_AskElementActive(curSelectElementInfo.RefElementData.id);
    }

    private void OnClickActive(GameObject go)
    {
        IsActiveEffect = true;
        GameCenter.elementMng.C2S_AskElementActive(curSelectElementInfo.RefElementData.id);
    }

    private void OnClickUpLv(GameObject go)
    {
        IsUpLvEffect = true;
        GameCenter.elementMng.C2S_AskElementUpLv(curSelectElementInfo.RefElementData.id);
    }

    /// <summary>
    /// Changing tabs clears both effect flags so the effects of the previous element's request do
    /// not play for the new one.
    /// </summary>
    private void OnClickSelect(GameObject go)
    {
        IsUpLvEffect = false;
        IsActiveEffect = false;
        RefreshInfo();
    }

    private void InitFiveElement()
    {
        // Needs curlist to hold at least as many entries as togIconColl, since it indexes both
        // with the same i.
        for (int i = 0; i < togIconColl.Length; i++)
        {
            togIconColl[i].spriteName = curlist[i].RefElementData.icon;
        }
    }

    private void RefreshInfo()
    {
        // Replaces curlist with elementMng's current list, then stores the entry of whichever
        // toggle is on as the selected element; with more than one on, the last one wins.
        curlist = GameCenter.elementMng.GetCurElementInfoList;
        for (int i = 0; i < this.togColl.Length; i++)
        {
            if (togColl[i].value)
            {
                GameCenter.elementMng.GetCurSelectElementInfoList = curlist[i];
            }
        }
    }

    private void UpdateRedPoint()
    {
        bool hasAll = false;
        // Greys each icon whose element has no level yet.
        for (int i = 0; i < curlist.Count; i++)
        {
            hasAll = curlist[i].GetCurElementLv > 0 ? true : false;
            togIconColl[i].IsGray = hasAll ? UISpriteEx.ColorGray.normal : UISpriteEx.ColorGray.Gray;
        }
        // After the first loop hasAll keeps the value set for the last entry of curlist, so every
        // toggle's level label and red point follow whether that last element has a level.
        for (int i = 0; i < togRedColl.Length; i++)
        {
            togLvColl[i].gameObject.SetActive(hasAll);
            togRedColl[i].SetActive(hasAll);
            if (hasAll)
            {
                ElementUpgradeRef refElementUpgradeData = ConfigMng.Instance.GetElementUpgradeRefTable(curlist[i].GetCurElementId, curlist[i].GetCurElementLv);
                // The red point shows when the inventory holds at least the count needed for the
                // next upgrade, e.g. 4 owned against 3 needed shows it.
                bool isDo = (ulong)refElementUpgradeData.needItem.count <= GameCenter.inventoryMng.GetNumberByID(refElementUpgradeData.needItem.eid) ? true : false;
                togRedColl[i].SetActive(isDo);
                togLvColl[i].text = curlist[i].GetCurElementLv.ToString();
            }
        }
    }

    private void FillInfo()
    {
        curSelectElementInfo = GameCenter.elementMng.GetCurSelectElementInfoList;
        if (curSelectElementInfo == null)
        {
            return;
        }
        // hasFinalActive is true when every element except the last has a level above zero;
        // finalHasActive is true when the last one does. Example: levels 2,1,3,1,0 give true and
        // false, so with element 5 selected the element button shows, the tips hide and the level
        // part stays hidden.
        UpdateRedPoint();
        bool hasActive = curSelectElementInfo.GetCurElementLv > 0;
        bool hasFinalActive = true;
        bool finalHasActive = curlist[curlist.Count - 1].GetCurElementLv > 0 ? true : false;
        for (int i = 0; i < curlist.Count - 1; i++)
        {
            if (curlist[i].GetCurElementLv <= 0)
            {
                hasFinalActive = false;
                break;
            }
        }
        if (elementBtn != null && tipsObj != null)
        {
            elementBtn.gameObject.SetActive(hasFinalActive && !finalHasActive && curSelectElementInfo.GetCurElementId == 5);
            tipsObj.SetActive(!hasFinalActive);
        }
        if (lvPart != null)
        {
            lvPart.SetActive(hasFinalActive && finalHasActive);
        }
        if (upLvBtn != null)
        {
            upLvBtn.gameObject.SetActive(hasFinalActive && finalHasActive);
        }
        if (activeBtn != null)
        {
            activeBtn.gameObject.SetActive(!hasActive && !(curSelectElementInfo.GetCurElementId == 5));
        }
        if (nameLab != null)
        {
            nameLab.text = curSelectElementInfo.RefElementData.name;
        }
        if (lvLab != null)
        {
            lvLab.text = curSelectElementInfo.GetCurElementLv.ToString();
        }
        List<AttributePair> propRate = curSelectElementInfo.RefCurLvElementUpgradeData.propRate;
        // Only one or two attributes are shown; with none or more than two both labels keep their
        // old text.
        if (propRate.Count <= 2 && propRate.Count > 0)
        {
            if (leftAttrLab != null)
            {
                leftAttrLab.text = ConfigMng.Instance.GetAttributeTypeName(propRate[0].tag) + "+" + propRate[0].value;
            }
            if (rightAttrLab != null)
            {
                rightAttrLab.gameObject.SetActive(false);
                if (curSelectElementInfo.RefCurLvElementUpgradeData.propRate.Count == 2)
                {
                    rightAttrLab.gameObject.SetActive(true);
                    rightAttrLab.text = ConfigMng.Instance.GetAttributeTypeName(propRate[1].tag) + "+" + propRate[1].value;
                }
            }
        }
        PassiveSkillRef refPassiveSkillRef = ConfigMng.Instance.GetPassiveSkillRef(curSelectElementInfo.RefElementData.passiveSkill);
        if (passiveSkillNameLab != null)
        {
            passiveSkillNameLab.text = refPassiveSkillRef.name;
        }
        if (activePart != null)
        {
            activePart.SetActive(hasFinalActive && finalHasActive);
        }
        if (unActivePart != null)
        {
            unActivePart.SetActive(!hasFinalActive || !finalHasActive);
        }
        // The level section fills only when the selected element and all elements are active;
        // otherwise the passive skill description goes to the unactive label.
        if (curSelectElementInfo.GetCurElementLv > 0
            && hasFinalActive
            && finalHasActive)
        {
            if (curLvLab != null)
            {
                curLvLab.text = curSelectElementInfo.GetCurElementLv.ToString();
            }
            if (curLvDesLab != null)
            {
                curLvDesLab.text = curSelectElementInfo.RefCurLvElementUpgradeData.des;
            }
            // IsMax is true while the current level is below the number of upgrade rows for this
            // element, e.g. level 3 with 10 rows; then unMaxObj shows and the next level and its
            // description are filled.
            bool IsMax = curSelectElementInfo.GetCurElementLv < ConfigMng.Instance.GetElementUpgradeRefTypeCount(curSelectElementInfo.GetCurElementId);
            if (maxObj != null && unMaxObj != null)
            {
                maxObj.SetActive(!IsMax);
                unMaxObj.SetActive(IsMax);
            }
            if (IsMax)
            {
                if (nextLvLab != null)
                {
                    nextLvLab.text = (curSelectElementInfo.GetCurElementLv + 1).ToString();
                }
                if (nextLvDesLab != null)
                {
                    nextLvDesLab.text = curSelectElementInfo.RefNextLvElementUpgradeData.des;
                }
            }
        }
        else
        {
            if (unActiveDesLab != null)
            {
                unActiveDesLab.text = refPassiveSkillRef.des;
            }
        }
        // Starts as the activation item; in the all-active case it is replaced by the current
        // level's upgrade item further down.
        EquipmentInfo info = new EquipmentInfo(curSelectElementInfo.RefElementData.activation.eid, EquipmentBelongTo.PREVIEW);
        if (hasFinalActive && !finalHasActive)
        {
            if (elementCostLab != null)
            {
                string isDo = null;
                // The cost label reads owned/needed, prefixed with one color tag when the stock
                // covers the need and another when it does not, e.g. 3 owned and 5 needed gives
                // the second tag and 3/5.
                if (GameCenter.inventoryMng.GetNumberByID(curSelectElementInfo.RefElementData.activation.eid) >= (ulong)curSelectElementInfo.RefElementData.activation.count)
                {
                    isDo = "[00FF5AFF]";
                }
                else
                {
                    isDo = "[FF0000FF]";
                }
                elementCostLab.text = isDo + GameCenter.inventoryMng.GetNumberByID(curSelectElementInfo.RefElementData.activation.eid) + "/" + curSelectElementInfo.RefElementData.activation.count.ToString();
            }
            if (elementNameLab != null)
            {
                elementNameLab.text = info.ItemName;
            }
            if (elementIcon != null)
            {
                if (elementItem == null)
                {
                    elementItem = ItemUI.CreatNew(elementIcon.transform, Vector3.zero, Vector3.one);
                }
                elementItem.FillInfo(info);
            }
        }
        // The activation cost block fills whenever the selected element has no level, independent
        // of the other elements.
        if (!hasActive)
        {
            if (activeCostLab != null)
            {
                string isDo = null;
                if (GameCenter.inventoryMng.GetNumberByID(curSelectElementInfo.RefElementData.activation.eid) >= (ulong)curSelectElementInfo.RefElementData.activation.count)
                {
                    isDo = "[00FF5AFF]";
                }
                else
                {
                    isDo = "[FF0000FF]";
                }
                activeCostLab.text = isDo + GameCenter.inventoryMng.GetNumberByID(curSelectElementInfo.RefElementData.activation.eid) + "/" + curSelectElementInfo.RefElementData.activation.count.ToString();
            }
            if (activeIcon != null)
            {
                if (activeItem == null)
                {
                    activeItem = ItemUI.CreatNew(activeIcon.transform, Vector3.zero, Vector3.one);
                }
                activeItem.FillInfo(info);
            }
            if (activeNameLab != null)
            {
                activeNameLab.text = info.ItemName;
            }
        }
        if (hasFinalActive && finalHasActive)
        {
            info = new EquipmentInfo(curSelectElementInfo.RefCurLvElementUpgradeData.needItem.eid, EquipmentBelongTo.PREVIEW);
            if (upLvCostLab != null)
            {
                string isDo = null;
                if (GameCenter.inventoryMng.GetNumberByID(curSelectElementInfo.RefCurLvElementUpgradeData.needItem.eid) >= (ulong)curSelectElementInfo.RefCurLvElementUpgradeData.needItem.count)
                {
                    isDo = "[00FF5AFF]";
                }
                else
                {
                    isDo = "[FF0000FF]";
                }
                upLvCostLab.text = isDo + GameCenter.inventoryMng.GetNumberByID(curSelectElementInfo.RefCurLvElementUpgradeData.needItem.eid) + "/" + curSelectElementInfo.RefCurLvElementUpgradeData.needItem.count.ToString();
            }
            if (upLvIcon != null)
            {
                if (upLvItem == null)
                {
                    upLvItem = ItemUI.CreatNew(upLvIcon.transform, Vector3.zero, Vector3.one);
                }
                upLvItem.FillInfo(info);
            }
            if (upLvNameLab != null)
            {
                upLvNameLab.text = info.ItemName;
            }
        }
        if (upLvEffect != null && IsUpLvEffect)
        {
            IsUpLvEffect = false;
            // Turning it off then on restarts the effect even if it was already showing.
            upLvEffect.SetActive(false);
            upLvEffect.SetActive(true);
        }
        if (actvieEffect != null && IsActiveEffect)
        {
            // Shown now and hidden by FlashSetActive two seconds later; IsActiveEffect stays true
            // until then.
            actvieEffect.SetActive(true);
            StartCoroutine("FlashSetActive");
        }
    }

    private IEnumerator FlashSetActive()
    {
        // Clearing IsActiveEffect only after the wait means any FillInfo inside these two seconds
        // shows the effect again and starts another timer.
        yield return new WaitForSeconds(2f);
        if (actvieEffect != null)
        {
            actvieEffect.SetActive(false);
        }
        IsActiveEffect = false;
        CancelInvoke("FlashSetActive");
    }
}
