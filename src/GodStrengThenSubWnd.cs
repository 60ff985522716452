/*
 * Drives the sub-window that raises the level of a selected god equipment by using up other
 * equipment as material. The manager holds the current selection and two maps of chosen material
 * instance ids, which the material panels also fill. FillInfo redraws the item, its attributes and
 * its cost slots from the config for its current level. OnClickStrengThen sends every chosen id to
 * the server. When the backpack update arrives, RefreshAllObj clears the maps once, shows the
 * success panel if the selection object changed, and redraws.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class GodStrengThenSubWnd : SubWnd
{
    public GameObject unSelectObj;
    public UIButton selectBtn;  // 选择装备按钮
    public GameObject selectObj;
    public UILabel godEquipNameLab;
    public UITexture godEquipIcon;
    public UISpriteAnimation aniIcon;
    public UILabel godEquipLvLab;
    public UIButton textReplaceBtn; //解除选择装备按钮
    public PropUpUI singleAttrPrefab;
    public UIGrid attrPoint;
    public UIGrid needItemPoint;
    public GodStrengThenCostItem singlePrefab;
    public UIButton addBtn;
    public UIButton strengThenBtn;  // 升阶按钮
    public GodInstalledNeedStrengThenPanel selectMainPanel;     // 选择可升级神装窗口
    public GodInstalledNeedCommonCostPanel selectCommonCostPanel;   // 选择一类材料
    public GodInstalledNeedMainCostPanel selectMainCostPanel;   // 选择二类材料
    public GodStrengThenSucessPanel strengThenEffectPanel;  // 升阶成功的window

    protected EquipmentInfo curMaininfo;
    protected GodInstalledStrengThenRef strengThendata;
    protected GodInstalledArmConfigRef armdata;
    protected GodInstalledSuitRef suitdata;

    protected List<PropUpUI> curlist = new List<PropUpUI>();
    protected List<GodStrengThenCostItem> costColl = new List<GodStrengThenCostItem>();

    /// <summary>
    /// Set on open and after each upgrade request, so that the next RefreshAllObj clears the
    /// manager's material maps exactly once.
    /// </summary>
    protected bool IsUpLvBackUpdate = false;

    private void Awake()
    {
        if (selectBtn != null)
        {
            UIEventListener.Get(selectBtn.gameObject).onClick = OnClickSelect;
        }
        if (textReplaceBtn != null)
        {
            UIEventListener.Get(textReplaceBtn.gameObject).onClick = OnClickSelect;
        }
        if (strengThenBtn != null)
        {
            UIEventListener.Get(strengThenBtn.gameObject).onClick = OnClickStrengThen;
        }
        if (addBtn != null)
        {
            UIEventListener.Get(addBtn.gameObject).onClick = OnClickAddStrengThenMatriel;
        }
    }

    /// <summary>
    /// Both subscriptions must be removed on unbind with the same handlers, or a closed window
    /// would keep redrawing on backpack and selection events.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.inventoryMng.OnBackpackUpdate += RefreshAllObj;
            GameCenter.godInstalledMng.OnGodInstalledCurSelectInfoEvent += FillInfo;
        }
        else
        {
            GameCenter.inventoryMng.OnBackpackUpdate -= RefreshAllObj;
            GameCenter.godInstalledMng.OnGodInstalledCurSelectInfoEvent -= FillInfo;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        IsUpLvBackUpdate = true;
        RefreshAllObj();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    // 主界面更新信息
    private void RefreshAllObj()
    {
        if (IsUpLvBackUpdate)
        {
            GameCenter.godInstalledMng.GetCommonCostList.Clear();
            GameCenter.godInstalledMng.GetMainCostList.Clear();
            IsUpLvBackUpdate = false;
        }
        if (strengThenEffectPanel != null)
        {
            strengThenEffectPanel.gameObject.SetActive(false);
        }
        // This compares object references, not ids. The panel appears only when a window that has
        // already drawn an item gets a different info object from the manager. It is then filled
        // with the new info, and FillInfo below replaces curMaininfo.
        if (curMaininfo != null && curMaininfo != GameCenter.godInstalledMng.GetCurSelectInfo && strengThenEffectPanel != null)
        {
            strengThenEffectPanel.gameObject.SetActive(true);
            strengThenEffectPanel.FillInfo(GameCenter.godInstalledMng.GetCurSelectInfo);
            // 获取回数据之后重绘材料和刷新数量
        }
        FillInfo();
    }

    private void FillInfo()
    {
        // curMaininfo is refreshed from the manager only when both toggle objects are assigned.
        // Without them the last drawn item stays in use.
        if (unSelectObj != null && selectObj != null)
        {
            curMaininfo = GameCenter.godInstalledMng.GetCurSelectInfo;
            selectObj.SetActive(curMaininfo != null);
            unSelectObj.SetActive(curMaininfo == null);
        }
        if (curMaininfo == null)
            return;

        // 需要的数据初始化
        strengThendata = ConfigMng.Instance.GetGodInstalledStrengThenRef(curMaininfo.EID, curMaininfo.LV);
        // The next level's row supplies the "after" value of each attribute. At top level it is
        // null and the after values become 0.
        GodInstalledStrengThenRef nextStrengThendata = ConfigMng.Instance.GetGodInstalledStrengThenRef(curMaininfo.EID, curMaininfo.LV + 1);
        armdata = ConfigMng.Instance.GetGodInstalledArmConfigRef(curMaininfo.EID);
        // A missing arm config leaves suitdata null, so the check below returns.
        suitdata = armdata != null ? ConfigMng.Instance.GetGodInstalledSuitConfigRef(armdata.ascription) : null;
        if (strengThendata == null || armdata == null || suitdata == null)
            return;
        // 绘制信息
        if (godEquipNameLab != null)
        {
            godEquipNameLab.text = curMaininfo.ItemName;
        }
        if (godEquipLvLab != null)
        {
            godEquipLvLab.text = curMaininfo.LV.ToString();
        }
        if (godEquipIcon != null)
        {
            Texture tex = exResources.GetResource(ResourceType.TEXTURE, armdata.icon) as Texture;
            godEquipIcon.mainTexture = tex;
        }
        if (aniIcon != null)
        {
            aniIcon.gameObject.SetActive(!string.IsNullOrEmpty(strengThendata.eff));
            aniIcon.namePrefix = strengThendata.eff;
        }

        // 区分始末两段等级信息
        if (attrPoint != null)
        {
            for (int i = 0; i < curlist.Count; i++)
            {
                curlist[i].gameObject.SetActive(false);
            }
            // Attribute rows are created lazily and reused. Extra rows from an earlier, longer
            // list stay hidden because all rows are disabled first.
            for (int i = 0; i < strengThendata.attribute.Count; i++)
            {
                if (curlist.Count <= i)
                {
                    PropUpUI go = Instantiate(singleAttrPrefab);
                    go.transform.parent = attrPoint.transform;
                    go.transform.localScale = Vector3.one;
                    curlist.Add(go);
                }
                curlist[i].gameObject.SetActive(true);
                ProperSinger properSinger = new ProperSinger(strengThendata.attribute[i].tag, strengThendata.attribute[i].value, nextStrengThendata != null ? nextStrengThendata.attribute[i].value : 0);
                curlist[i].FillInfo(properSinger, 0);
            }
            attrPoint.Reposition();
        }

        // 消耗材料刷新
        if (needItemPoint != null)
        {
            for (int i = 0; i < costColl.Count; i++)
            {
                costColl[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < strengThendata.upOne.Count; i++)
            {
                if (costColl.Count <= i)
                {
                    GodStrengThenCostItem costGo = singlePrefab.CreateNew(needItemPoint.transform);
                    costColl.Add(costGo);
                }
                costColl[i].gameObject.SetActive(true);
                costColl[i].SetCostDisPlayOne(strengThendata.upOne[i], i, OnClickAddMainCost);
            }
            // Cost slots share one pool. Type-one needs fill slots 0 to upOne.Count-1 and type-two
            // needs follow them. Each callback gets the index within its own list: with 2 type-one
            // and 3 type-two needs, slot 3 calls SetCostDisPlayTwo with upTwo[1] and index 1.
            for (int i = strengThendata.upOne.Count; i < strengThendata.upOne.Count + strengThendata.upTwo.Count; i++)
            {
                if (costColl.Count <= i)
                {
                    GodStrengThenCostItem costGo = singlePrefab.CreateNew(needItemPoint.transform);
                    costColl.Add(costGo);
                }
                costColl[i].gameObject.SetActive(true);
                costColl[i].SetCostDisPlayTwo(strengThendata.upTwo[i - strengThendata.upOne.Count], i - strengThendata.upOne.Count, OnClickAddCommonCost);
            }
            needItemPoint.Reposition();
        }
    }

    #region 点击回调
    // 打开选择升阶装备窗口
    private void OnClickSelect(GameObject go)
    {
        if (selectMainPanel != null)
        {
            selectMainPanel.gameObject.SetActive(true);
            selectMainPanel.SetData();
        }
    }

    // 请求升阶
    private void OnClickStrengThen(GameObject go)
    {
        List<int> matriel = new List<int>();
        if (curMaininfo == null)
            return;
        // At least one material entry must be chosen in either map, otherwise no request is sent.
        if (GameCenter.godInstalledMng.GetMainCostList.Count <= 0 && GameCenter.godInstalledMng.GetCommonCostList.Count <= 0)
            return;
        // All instance ids from both maps are flattened into one list, main materials first.
        foreach (List<int> strength in GameCenter.godInstalledMng.GetMainCostList.Values)
        {
            matriel.AddRange(strength);
        }
        foreach (List<int> strength in GameCenter.godInstalledMng.GetCommonCostList.Values)
        {
            matriel.AddRange(strength);
        }
        // The flag makes the backpack update that follows the reply clear the selected materials
        // before redrawing.
        IsUpLvBackUpdate = true;
        GameCenter.godInstalledMng.C2S_AskGodInstalledUpLv(curMaininfo.InstanceID, matriel);
    }

    // 自动选择升阶材料
    private void OnClickAddStrengThenMatriel(GameObject go)
    {
        if (curMaininfo != null)
        {
            // Both maps are cleared first so AddCostMatriel can add one entry per requirement
            // index without reusing old keys.
            GameCenter.godInstalledMng.GetCommonCostList.Clear();
            GameCenter.godInstalledMng.GetMainCostList.Clear();
            AddCostMatriel();
            FillInfo();
        }
    }

    private void AddCostMatriel()
    {
        // The list is copied so that removing picked items leaves the manager's list untouched.
        // Each item can then be picked for only one requirement.
        List<EquipmentInfo> canRemoveGodInstalled = new List<EquipmentInfo>(GameCenter.godInstalledMng.GetRemoveSelectedGodInstalled());
        // Type-one requirements are matched first, so they pick before the looser type-two rules.
        // Matching is greedy in list order.
        for (int i = 0; i < strengThendata.upOne.Count; i++)
        {
            List<int> matrielOne = new List<int>();
            int needNum = 0;
            for (int j = 0; j < canRemoveGodInstalled.Count; j++)
            {
                // A type-one match needs both the exact item id and the exact level.
                if (canRemoveGodInstalled[j].EID == strengThendata.upOne[i].itemId && canRemoveGodInstalled[j].LV == strengThendata.upOne[i].needLv)
                {
                    needNum++;
                    matrielOne.Add(canRemoveGodInstalled[j].InstanceID);
                    // The picked item is removed and j is stepped back so the element moved into
                    // its place is not skipped. An entry is stored only when needNum items are
                    // found. Items picked for a requirement that falls short stay out of the pool
                    // for the requirements after it.
                    canRemoveGodInstalled.Remove(canRemoveGodInstalled[j]);
                    j = j - 1;
                    if (strengThendata.upOne[i].needNum == needNum)
                    {
                        GameCenter.godInstalledMng.GetMainCostList.Add(i, matrielOne);
                        break;
                    }
                }
            }
        }
        for (int i = 0; i < strengThendata.upTwo.Count; i++)
        {
            List<int> matrielTwo = new List<int>();
            int needNum = 0;
            for (int j = 0; j < canRemoveGodInstalled.Count; j++)
            {
                // A slot of 0 in the requirement accepts any slot.
                bool isSlot = (int)canRemoveGodInstalled[j].Slot == strengThendata.upTwo[i].slot || strengThendata.upTwo[i].slot == 0;
                bool isSameLv = canRemoveGodInstalled[j].LV == strengThendata.upTwo[i].needLv;
                GodInstalledArmConfigRef divine = ConfigMng.Instance.GetGodInstalledArmConfigRef(canRemoveGodInstalled[j].EID);
                // An ascription of 0 accepts any ascription. An item with no arm config is counted
                // as matching.
                bool isSameAscription = divine != null ? divine.ascription == strengThendata.upTwo[i].ascription || strengThendata.upTwo[i].ascription == 0 : true;
                if (isSlot && isSameLv && isSameAscription)
                {
                    needNum++;
                    matrielTwo.Add(canRemoveGodInstalled[j].InstanceID);
                    canRemoveGodInstalled.Remove(canRemoveGodInstalled[j]);
                    j = j - 1;
                    if (strengThendata.upTwo[i].needNum == needNum)
                    {
                        GameCenter.godInstalledMng.GetCommonCostList.Add(i, matrielTwo);
                        break;
                    }
                }
            }
        }
    }

    // 选择主材料
    private void OnClickAddMainCost(UpLvNeedOne _data, int _index)
    {
        if (selectMainCostPanel != null)
        {
            selectMainCostPanel.gameObject.SetActive(true);
            selectMainCostPanel.SetData(_data, _index);
        }
    }

    // 选择辅助材料
    private void OnClickAddCommonCost(UpLvNeedTwo _data, int _index)
    {
        if (selectCommonCostPanel != null)
        {
            selectCommonCostPanel.gameObject.SetActive(true);
            selectCommonCostPanel.SetData(_data, _index);
        }
    }

    #endregion
}
