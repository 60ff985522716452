/*
 * Shows the gem inlay panel for the selected equipment slot. The slot's configured diamond list is
 * overlaid with the gems the player owns in gemMng, and each gem is placed in one of six GemUI
 * cells by its Order. Clicking an owned gem makes it gemMng.curSelectGem and redraws the detail
 * view: name, exp bar, property and up to four upgrade materials. Clicking a material cell drives
 * a level-up preview, while clicking an unowned gem asks to unlock it. HandEvent subscribes to
 * backpack, equipment-selection and gem events so each change reruns InitializeItem, which calls
 * RefreshInlay first and RefreshExtraAttr last.
 */
using UnityEngine;
using System.Collections.Generic;

public class Inlay : SubWnd
{
    public GameObject noItem;
    public UIButton GemUpBut;

    public UIButton gemExChangeBtn;

    public GameObject GemExChangePanel;

    /// <summary>
    /// Equipment whose slot's gems are shown; null while nothing is selected.
    /// RefreshInlay(EquipmentInfo) compares its old Slot with the new one to decide whether to
    /// auto-select the first gem.
    /// </summary>
    private EquipmentInfo eInfo;

    public GemUI gem1;
    public GemUI gem2;
    public GemUI gem3;
    public GemUI gem4;
    public GemUI gem5;
    public GemUI gem6;
    /// <summary>
    /// Gem id to GemInfo, rebuilt on each RefreshInlay: configured defaults for the slot, replaced
    /// by the owned entry where one exists.
    /// </summary>
    private Dictionary<int, GemInfo> GemDic = new Dictionary<int, GemInfo>();
    public UILabel gemName;
    public UISlider slider;
    public UILabel sliderLab;
    public UILabel gemLv;
    public UILabel gemProp;

    /// <summary>
    /// Material cells for the upgrade view; needsMask is indexed with the same i in InitializeItem,
    /// so it must be at least as long as needs.
    /// </summary>
    public ItemUI[] needs = new ItemUI[4];
    public GameObject[] needsMask = new GameObject[4];
    /// <summary>
    /// Material cell last clicked, set by OnSelectItemUI; the preview reads it, its EID goes into
    /// the upgrade request, and InitializeItem re-clicks the cell whose EID matches it.
    /// </summary>
    protected EquipmentInfo curSelectInfo;
    /// <summary>
    /// Gem last drawn in the detail view; the next InitializeItem compares it with curSelectGem to
    /// detect a level-up.
    /// </summary>
    protected GemInfo curInfo = null;

    public UILabel daimondLevLab;

    /// <summary>
    /// Pooled rows for the bonus attributes; attributes beyond the list's length are not shown.
    /// </summary>
    public List<PropUpUI> extraPropUpUI;

    public UILabel curLvLab;
    public UILabel upLvLab;
    public UILabel attrNameLab;
    public UILabel curAttrNumLab;
    public UILabel upLvAttrNumLab;

    // Use this for initialization
    void Start()
    {
        if (GemUpBut != null)
        {
            UIEventListener.Get(GemUpBut.gameObject).onClick = OnClickGemUpBtn;
        }

        if (gemExChangeBtn != null)
        {
            UIEventListener.Get(gemExChangeBtn.gameObject).onClick = OnGemExChangeBtn;
        }

        // All six cells share OnSelectGem, which finds the clicked gem through the GemUI on the
        // sender.
        if (gem1 != null)
        {
            UIEventListener.Get(gem1.gameObject).onClick = OnSelectGem;
        }
        if (gem2 != null)
        {
            UIEventListener.Get(gem2.gameObject).onClick = OnSelectGem;
        }
        if (gem3 != null)
        {
            UIEventListener.Get(gem3.gameObject).onClick = OnSelectGem;
        }
        if (gem4 != null)
        {
            UIEventListener.Get(gem4.gameObject).onClick = OnSelectGem;
        }
        if (gem5 != null)
        {
            UIEventListener.Get(gem5.gameObject).onClick = OnSelectGem;
        }
        if (gem6 != null)
        {
            UIEventListener.Get(gem6.gameObject).onClick = OnSelectGem;
        }
        // Both sub-panels start hidden; GemUpSucessPanel and OnGemExChangeBtn open them later.
        if (gemUpSucessPanel != null)
        {
            gemUpSucessPanel.SetActive(false);
        }

        if (GemExChangePanel != null)
        {
            GemExChangePanel.SetActive(false);
        }
    }

    /// <summary>
    /// Clearing eInfo makes preSlot None on the next selection, so reopening the panel always
    /// auto-selects gem1 instead of keeping a stale curSelectGem.
    /// </summary>
    void OnDisable()
    {
        GameCenter.gemMng.curSelectGem = null;
        eInfo = null;
    }

    /// <summary>
    /// The unbind branch removes the same four handlers the bind branch adds, so the two lists must
    /// stay in step or handlers leak onto a hidden panel.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.inventoryMng.OnBackpackUpdate += InitializeItem;

            GameCenter.inventoryMng.OnSelectEquip += RefreshInlay;
            GameCenter.gemMng.OnUpdateGem += InitializeItem;
            GameCenter.gemMng.OnUpdateLvGem += GemUpSucessPanel;

            // Draws at once for whatever equipment was chosen while the panel was unbound.
            RefreshInlay(GameCenter.inventoryMng.CurSelectEquip);
        }
        else
        {
            GameCenter.inventoryMng.OnBackpackUpdate -= InitializeItem;

            GameCenter.inventoryMng.OnSelectEquip -= RefreshInlay;
            GameCenter.gemMng.OnUpdateGem -= InitializeItem;
            GameCenter.gemMng.OnUpdateLvGem -= GemUpSucessPanel;
        }
    }

    /// <summary>
    /// Rebuilds GemDic for eInfo's slot and fills the cells. Example: the slot lists ids A, B and
    /// C, and the player owns B at LV 3; GemDic then holds config A, owned B and config C. When
    /// eInfo is null or the slot has no list, it returns with GemDic empty and the cells keep their
    /// previous contents.
    /// </summary>
    protected void RefreshInlay()
    {
        GemDic.Clear();
        if (eInfo == null || ConfigMng.Instance.GetLevDiamondList((int)eInfo.Slot) == null)
        {
            Utils.DebugLog("该位置不存在宝石！");
            return;
        }
        // Limits the overlay to this slot's ids, so owned gems of other slots are not added.
        List<int> tempGemId = new List<int>();
        for (int i = 0, n = ConfigMng.Instance.GetLevDiamondList((int)eInfo.Slot).Count; i < n; i++)
        {
            GemInfo temp = new GemInfo(ConfigMng.Instance.GetLevDiamondList((int)eInfo.Slot)[i].id);
            GemDic[temp.ID] = temp;
            tempGemId.Add(temp.ID);
        }
        Dictionary<int, GemInfo> gemDictionary = GameCenter.gemMng.GemDictionary;
        foreach (int id in gemDictionary.Keys)
        {
            if (tempGemId.Contains(id))
            {
                GemDic[id] = gemDictionary[id];
            }
        }

        // Cell placement comes from Order, so the dictionary's enumeration order does not matter;
        // Orders outside 1 to 6 are only logged.
        GemInfo[] infos = new GemInfo[GemDic.Count];
        GemDic.Values.CopyTo(infos, 0);

        for (int i = 0; i < infos.Length; i++)
        {
            GemInfo info = infos[i];
            switch (info.Order)
            {
                case 1: gem1.FillInfo(info); break;
                case 2: gem2.FillInfo(info); break;
                case 3: gem3.FillInfo(info); break;
                case 4: gem4.FillInfo(info); break;
                case 5: gem5.FillInfo(info); break;
                case 6: gem6.FillInfo(info); break;
                default: Utils.DebugLog("已超出范围！"); break;
            }
        }
    }

    /// <summary>
    /// Stores the previous slot before replacing eInfo. A null selection shows the noItem
    /// placeholder and leaves the cells as they were. A slot change simulates a click on gem1.
    /// </summary>
    public void RefreshInlay(EquipmentInfo curInfo)
    {
        EquipSlot preSlot = EquipSlot.None;
        if (eInfo != null)
        {
            preSlot = eInfo.Slot;
        }
        eInfo = curInfo;
        if (noItem != null)
        {
            // The placeholder shows only while no equipment is selected.
            noItem.SetActive(eInfo == null);
        }
        if (eInfo == null)
        {
            return;
        }
        gameObject.SetActive(true);
        InitializeItem();

        if (eInfo.Slot != preSlot && gem1 != null)
        {
            OnSelectGem(gem1.gameObject);
        }
        // init extra attr.
        RefreshExtraAttr();
    }

    /// <summary>
    /// Totals the LV of every owned gem across the diamond lists of all slots in EquipDictionary.
    /// It then looks up the next bonus tier for that total; the current tier is the one with the
    /// previous id. Example: owned gems at LV 3 and 5 in one slot and LV 4 in another give 12, and
    /// the label reads "12/" plus the next tier's lev.
    /// </summary>
    private void RefreshExtraAttr()
    {
        int addUpDiamondLev = 0;
        GemInfo gemInfo = null;
        foreach(EquipmentInfo info in GameCenter.inventoryMng.EquipDictionary.Values)
        {
            List<DiamondRef> list = ConfigMng.Instance.GetLevDiamondList((int)info.Slot);
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (GameCenter.gemMng.GemDictionary.ContainsKey(list[i].id))
                    {
                        gemInfo = GameCenter.gemMng.GemDictionary[list[i].id];
                        addUpDiamondLev += gemInfo.LV;
                    }
                }
            }
        }

        EquipmentDaimondUpExtraAttrRef nextDaimondUpExtraAttrRef = ConfigMng.Instance.GetEquipmentDiamondUpExtra(addUpDiamondLev);
        EquipmentDaimondUpExtraAttrRef curDaimondUpExtraAttrRef = null;
        if (nextDaimondUpExtraAttrRef != null)
        {
            // For the first tier there may be no entry at id - 1; a null current tier is handled
            // below as current values of 0.
            curDaimondUpExtraAttrRef = ConfigMng.Instance.GetEquipmentDaimondUpExtraAttrRef(nextDaimondUpExtraAttrRef.id - 1);
        }
        else
        {
            // Past the last tier, the final table entry is used as both current and next, so the
            // label shows its lev and every increase is 0.
            nextDaimondUpExtraAttrRef = ConfigMng.Instance.GetEquipmentDaimondUpExtraAttrRef(ConfigMng.Instance.GetEquipmentDaimondUpExtraAttrRefTableLenth);
            curDaimondUpExtraAttrRef = nextDaimondUpExtraAttrRef;
        }

        if (daimondLevLab != null)
        {
            daimondLevLab.text = addUpDiamondLev + "/" + nextDaimondUpExtraAttrRef.lev;
        }

        // 先清空。
        for (int i = 0, n = extraPropUpUI.Count; i < n; i++)
        {
            extraPropUpUI[i].gameObject.SetActive(false);
        }

        for (int i = 0, n = nextDaimondUpExtraAttrRef.extrAttr.Count; i < n; i++)
        {
            // Rows beyond extraPropUpUI.Count are skipped.
            if (extraPropUpUI.Count > i)
            {
                // Passes the tag, the current tier's value (0 without a current tier) and the gain
                // to the next tier. Example: current 100 and next 150 give 100 and 50.
                ProperSinger properSinger = new ProperSinger(nextDaimondUpExtraAttrRef.extrAttr[i].tag,
                                                    curDaimondUpExtraAttrRef == null ? 0 : curDaimondUpExtraAttrRef.extrAttr[i].value,
                                                    curDaimondUpExtraAttrRef == null ? nextDaimondUpExtraAttrRef.extrAttr[i].value : nextDaimondUpExtraAttrRef.extrAttr[i].value - curDaimondUpExtraAttrRef.extrAttr[i].value);
                extraPropUpUI[i].FillInfo(properSinger, 0);
                extraPropUpUI[i].gameObject.SetActive(true);
            }
        }
    }



    /// <summary>
    /// For an owned gem (LV &gt; 0), it becomes curSelectGem and the view is redrawn only if the
    /// reference changed. For an unowned gem, Order 1 is ignored. Other unowned gems get prompt 62
    /// with NeedItemNum if JugeAdvanceGemIsOpen allows it, otherwise message 309.
    /// </summary>
    private void OnSelectGem(GameObject obj)
    {
        GemUI ui = obj.GetComponent<GemUI>();
        if (ui == null)
        {
            Debug.LogError("找不到名为GemUI的组件");
            return;
        }
        if (ui.gemInfo == null)
        {
            Debug.LogError("ui.gemInfo = null");
            return;
        }
        // Checking the cell's toggle marks it as the visible selection, even when the click does
        // nothing else.
        UIToggle toggle = ui.GetComponent<UIToggle>();
        if (toggle != null)
        {
            toggle.value = true;
        }
        if (ui.gemInfo.LV > 0)
        {
            GemInfo tempGem = GameCenter.gemMng.curSelectGem;
            GameCenter.gemMng.curSelectGem = ui.gemInfo;
            if (GameCenter.gemMng.curSelectGem != tempGem)
            {
                InitializeItem();
            }
        }
        else
        {
            if (ui.gemInfo.Order == 1)
            {
                return;
            }
            bool open = GameCenter.gemMng.JugeAdvanceGemIsOpen(ui.gemInfo);
            int num = ui.gemInfo != null ? ui.gemInfo.NeedItemNum : 0;
            if (open)
            {
                // msg
                GameCenter.messageMng.AddClientMsg(62, new string[1] { num.ToString() },
                (object[] obj_p) =>
                {
                    // Reads the cell's gemInfo when the prompt is confirmed, not the one seen when
                    // the prompt opened.
                    GemInfo info = obj.GetComponent<GemUI>().gemInfo;
                    // With enough of the Needs item the unlock request is sent; otherwise a
                    // purchase confirmation for that item from store 4 opens.
                    if (GameCenter.inventoryMng.GetNumberByID(info.Needs) >= (ulong)info.NeedItemNum)
                    {
                        GameCenter.gemMng.C2S_GemAdd(info.ID);
                    }
                    else
                    {
                        st.net.NetBase.store_cell_info cellInfo = GameCenter.mallMng.GetStoreCellInfoByItemID(4, info.Needs);
                        GameCenter.messageMng.OpenDealConfirmWnd(cellInfo, 4);
                    }
                },
                (object[] obj_n) =>
                {
                    // Cancel
                });
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(309);
            }
        }
    }

    /// <summary>
    /// Redraws everything in order. RefreshInlay runs first, then every material cell is emptied
    /// with a tooltip and put in toggle group 5 so only one stays checked. With no selected gem it
    /// stops there and leaves the cells empty; otherwise it fills the detail and material views and
    /// ends with RefreshExtraAttr.
    /// </summary>
    private void InitializeItem()
    {
        RefreshInlay();
        for (int i = 0; i < this.needs.Length; i++)
        {
            if (this.needs[i] != null)
            {
                this.needs[i].FillInfo(null);
                this.needs[i].ShowTooltip = true;
                this.needs[i].GetComponent<UIToggle>().group = 5;
            }
        }
        if (GameCenter.gemMng.curSelectGem == null)
        {
            return;
        }

        // The same gem coming back with a higher LV means an upgrade just landed, so the level-up
        // sound plays.
        if (curInfo != null && curInfo.ID == GameCenter.gemMng.curSelectGem.ID && curInfo.LV < GameCenter.gemMng.curSelectGem.LV)
        {
            GameCenter.soundMng.PlaySoundEffect(SoundMng.SoundEffectType.StoneLevelUp);
        }

        curInfo = GameCenter.gemMng.curSelectGem;
        if (gemName != null)
        {
            gemName.text = curInfo.Name + ConfigMng.Instance.GetTextReplaceConfigRef(130).textReplace + curInfo.LV;
        }
        if (slider != null)
        {
            // Example: Exp 30 and MaxExp 120 give 0.25 and the label "30/120"; at or above MaxExp
            // the label ends in "Max".
            slider.value = (float)curInfo.Exp / (float)curInfo.MaxExp;
        }
        if (sliderLab != null)
        {
            if (curInfo.Exp < curInfo.MaxExp)
            {
                sliderLab.text = curInfo.Exp + "/" + curInfo.MaxExp;
            }
            else
            {
                sliderLab.text = curInfo.Exp + "/" + "Max";
            }
        }
        if (gemLv != null)
        {
            gemLv.text = curInfo.LV.ToString();
        }
        if (gemProp != null)
        {
            gemProp.text = ConfigMng.Instance.GetAttributeTypeRef(curInfo.Property).stats + "+" + curInfo.PropertyValue;
        }

        // This local needs holds the configured material ids, while this.needs is the cell array.
        List<int> needs = ConfigMng.Instance.GetDiamondRef(curInfo.ID).upgradeQuantityList;
        int j = 0;
        for (int i = 0; i < this.needs.Length; i++)
        {
            if (needs.Count > i)
            {
                // j keeps the previously chosen material selected across redraws; it defaults to
                // 0.
                if (curSelectInfo != null && curSelectInfo.EID == needs[i])
                {
                    j = i;
                }

                // Preview item carrying the owned count of that material; the mask covers the cell
                // when the count is 0.
                EquipmentInfo tInfo = new EquipmentInfo(needs[i], (int)GameCenter.inventoryMng.GetNumberByType(needs[i]), EquipmentBelongTo.PREVIEW, 0);
                this.needs[i].FillInfo(tInfo);
                this.needs[i].ShowTooltip = false;
                this.needs[i].ShowName();

                UIEventListener.Get(this.needs[i].gameObject).onClick = OnSelectItemUI;


                needsMask[i].SetActive(GameCenter.inventoryMng.GetNumberByType(needs[i]) <= 0);
            }
            else
            {
                Utils.DebugLog(" 宝石升级表升级碎皮没有配足四个找陈东 " );
            }
        }
        if (this.needs.Length > 0)
        {
            // Sending OnClick runs the cell's listener, and so OnSelectItemUI, which keeps
            // curSelectInfo and the preview on the chosen cell.
            this.needs[j].SendMessage("OnClick", this.needs[j].gameObject, SendMessageOptions.DontRequireReceiver);
        }

        RefreshExtraAttr();
    }

    /// <summary>
    /// Computes the target level for one use of the material. If the material's EquipmentRef has
    /// exactly one attribute pair, its value is added to Exp and GetUseGemMatrielExpUpLv returns
    /// the levels gained; a result of 0 is treated as 1. Example: LV 4 and a gain of 2 show "4" and
    /// "6"; a missing DiamondExpRef for 6 shows "Max". The new value is CeilToInt of base
    /// PropertyValue times propGrow, so 15 times 2.5 gives 38.
    /// </summary>
    private void UpGemLVTryPreview()
    {
        // 使用经验项升级[1.可升级等级]
        EquipmentRef ef = ConfigMng.Instance.GetEquipmentRef((int)curSelectInfo.EID);

        int starLevel=0;                       
        if (ef.attributePairList.Count == 1)
        {
            starLevel = ConfigMng.Instance.GetUseGemMatrielExpUpLv(curInfo.LV, curInfo.Exp + ef.attributePairList[0].value);
        }
        if (starLevel == 0)
        {
            starLevel = 1;
        }
        DiamondExpRef scopeef = ConfigMng.Instance.GetDiamondExpRef(curInfo.LV + starLevel);

        if (curLvLab != null && upLvLab != null)
        {
            curLvLab.text = curInfo.LV .ToString();
            if (scopeef != null)
            {
                upLvLab.text = (curInfo.LV + starLevel).ToString();
            }
            else
            {
                upLvLab.text = "Max";
            }
        }
        if (attrNameLab != null && curAttrNumLab != null && upLvAttrNumLab != null)
        {
            attrNameLab.text = ConfigMng.Instance.GetAttributeTypeRef(curInfo.Property).stats + ":";
            curAttrNumLab.text = curInfo.PropertyValue.ToString();
            if (scopeef != null)
            {
                upLvAttrNumLab.text = Mathf.CeilToInt(curInfo.GemRef.PropertyValue * ConfigMng.Instance.GetDiamondExpRef(curInfo.LV + starLevel).propGrow).ToString();
            }
            else
            {
                upLvAttrNumLab.text = "Max";
            }
        }
    }

    private void OnSelectItemUI(GameObject go)
    {
        // The clicked cell's item becomes the material used by the preview and by the upgrade
        // request.
        curSelectInfo = go.GetComponent<ItemUI>().EQInfo;


        UpGemLVTryPreview();
    }

    /// <summary>
    /// Without a selected gem it shows message 308; otherwise it sends the gem, the chosen material
    /// id and 0.
    /// </summary>
    void OnClickGemUpBtn(GameObject obj)
    {
        if (GameCenter.gemMng.curSelectGem == null)
        {
            GameCenter.messageMng.AddClientMsg(308);
            return;
        }
        GameCenter.gemMng.C2S_GemUp(GameCenter.gemMng.curSelectGem, (int)curSelectInfo.EID, 0);
    }

    void OnGemExChangeBtn(GameObject obj)
    {
        if (GemExChangePanel != null)
        {
            GemExChangePanel.SetActive(true);
        }
    }

    public GameObject gemUpSucessPanel;

    /// <summary>
    /// Handler for gemMng.OnUpdateLvGem: shows the success panel after a level-up.
    /// </summary>
    void GemUpSucessPanel()
    {
        if (gemUpSucessPanel != null)
        {
            gemUpSucessPanel.SetActive(true);
        }
    }

}
