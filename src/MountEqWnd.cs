/*
 * Gear sub-window for the current mount. It keeps one ItemUI per slot of the mount's EqDic, shows
 * the selected slot's property values beside the next tier's, and shows the upgrade material with
 * held and required counts. OnOpen builds the slots and previews the mount model on modelTexture;
 * OnClose detaches the preview camera's texture and clears the model. Bag and gear updates bound
 * in HandEvent redraw the slot stored in equipRef. The upgrade button sends C2S_UpgradeEQ only
 * when the cached itemNum reaches the config's required number.
 */
using System.Collections.Generic;
using UnityEngine;

public class MountEqWnd : SubWnd
{
    public UILabel eqNameLab;
    public GameObject upObj;
    public GameObject maxLevObj;
    public UIExGrid itemUIFather;
    public UILabel materialLab;
    public UIButton upGradeBtn;
    public UIExGrid uiFather;
    public PropUpUIContainer propUIFather;
    public UITexture modelTexture;

    /// <summary>
    /// Created by the first RefreshBase, then refilled.
    /// </summary>
    protected ItemUI itemUIForMaterial;
    protected MountInfo curMountInfo;
    /// <summary>
    /// Config of the selected slot, set by SelectItem and read by RefreshCurEq and UpgradeEq.
    /// </summary>
    protected MountequipRef equipRef;
    /// <summary>
    /// Held count of the upgrade material, cached when the material is drawn; UpgradeEq compares
    /// with this value instead of querying the bag again.
    /// </summary>
    protected int itemNum;

    /// <summary>
    /// Keyed by slot index, the same integer that is cast to MountEqPosition to read EqDic.
    /// </summary>
    protected Dictionary<int, ItemUI> allItems = new Dictionary<int, ItemUI>();

    #region 初始化
    private void Awake()
    {
        if (uiFather == null)
        {
            Debug.LogError("uiFather 预制引用为空");
        }

        if (modelTexture == null)
        {
            Debug.LogError("modelTexture 预制引用为空");
        }

        if (eqNameLab == null)
        {
            Debug.LogError("eqNameLab 预制引用为空");
        }
        if (upObj == null)
        {
            Debug.LogError("upObj 预制引用为空");
        }

        if (maxLevObj == null)
        {
            Debug.LogError("maxLevObj 预制引用为空");
        }

        if (itemUIFather == null)
        {
            Debug.LogError("itemUIFather 预制引用为空");
        }

        if (materialLab == null)
        {
            Debug.LogError("materialLab 预制引用为空");
        }

        if (upGradeBtn == null)
        {
            Debug.LogError("upGradeBtn 预制引用为空");
        }

        if(propUIFather == null)
        {
            Debug.LogError("propUIFather 预制引用为空");
        }

        curMountInfo = GameCenter.mountMng.CurMountInfo;

        if (upGradeBtn != null)
        {
            // Bound once here, not in HandEvent, so it stays attached while the window is closed.
            UIEventListener.Get(upGradeBtn.gameObject).onClick = UpgradeEq;
        }
    }

    /// <summary>
    /// Cleared by the first RefreshEq and not set back in this class, so only that first call
    /// selects through SendMessage.
    /// </summary>
    protected bool firstOpen = true;

    protected override void OnOpen()
    {
        base.OnOpen();
        // Refreshes with slot 0; after the first open this selects slot 0 directly.
        RefreshEq(0);
        if (modelTexture != null)
        {
            GameCenter.previewManager.TryPreviewMount(curMountInfo, modelTexture, ActorAnimFSM.EventType.Idle);
        }
    }

    protected override void OnClose()
    {
        base.OnClose();

        if (modelTexture != null)
        {
            // The preview camera's target texture is detached before the model is cleared, so it
            // no longer renders into this window's texture.
            if (GameCenter.cameraMng != null && GameCenter.cameraMng.previewCamera != null)
            {
                GameCenter.cameraMng.previewCamera.targetTexture = null;
            }
            modelTexture.mainTexture = null;
        }
        GameCenter.previewManager.ClearModel();
    }
    #endregion

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.inventoryMng.OnBackpackUpdate += RefreshCurEq;
            GameCenter.mountMng.OnMountEquipUpdate += RefreshCurEq;
        }
        else
        {
            GameCenter.inventoryMng.OnBackpackUpdate -= RefreshCurEq;
            GameCenter.mountMng.OnMountEquipUpdate -= RefreshCurEq;
        }
    }

    /// <summary>
    /// The selected slot is shown again when the bag or the gear changes, so the cached count and
    /// equipment id stay those of the current gear.
    /// </summary>
    void RefreshCurEq()
    {
        if (equipRef != null)
        {
            // The config's position serves as the index into allItems and EqDic.
            RefreshEq(equipRef.position);
        }
    }

    private void OnDisable()
    {
    }

    void RefreshEq(int _index)
    {
        if (uiFather != null)
        {
            if (curMountInfo != null)
            {
                // Slots are read as keys 0 to Count-1 of EqDic; each slot's ItemUI is created once
                // and later refilled with the current item id, so an upgraded item replaces the
                // old icon.
                for (int i = 0; i < curMountInfo.EqDic.Count; i++)
                {
                    if (!allItems.ContainsKey(i))
                    {
                        ItemUI script = ItemUI.CreatNew(uiFather, i);
                        script.FillInfo(new EquipmentInfo(curMountInfo.EqDic[(MountEqPosition)i].itemID, EquipmentBelongTo.PREVIEW));
                        allItems[i] = script;
                    }
                    else
                    {
                        allItems[i].FillInfo(new EquipmentInfo(curMountInfo.EqDic[(MountEqPosition)i].itemID, EquipmentBelongTo.PREVIEW));
                    }
                }
            }
            uiFather.Reposition();

            // The first refresh only sends OnClick to slot 0's ItemUI; later refreshes call
            // SelectItem for _index with its EqDic config.
            if (firstOpen)
            {
                firstOpen = false;
                if (allItems.Count > 0)
                    allItems[0].SendMessage("OnClick", allItems[0]);
            }
            else
            {
                SelectItem(allItems[_index], curMountInfo.EqDic[(MountEqPosition)_index]);
            }
        }
    }

    void SelectItem(ItemUI _item, MountequipRef _equipRef)
    {
        // Becomes false at the top tier or when the next tier's config is missing; the next-value
        // column is then left empty.
        bool hasNextEq = true;

        EquipmentInfo epinfo = _item.EQInfo;
        if (epinfo == null)
        {
            return;
        }

        eqNameLab.text = "[b]" + epinfo.ItemName;

        List<ProperSinger> prop = new List<ProperSinger>();

        // Stored here so bag updates, gear updates and the upgrade button all act on this slot.
        equipRef = _equipRef;

        MountequipRef nextEq = null;

        // nextEquipment 0 marks the top tier: the upgrade area is hidden and the max marker is
        // shown.
        if (_equipRef != null && _equipRef.nextEquipment == 0)
        {
            hasNextEq = false;
            if (upObj != null)
            {
                upObj.SetActive(false);
            }

            if (maxLevObj != null)
            {
                maxLevObj.SetActive(true);
            }
        }
        else
        {
            if (upObj != null)
            {
                upObj.SetActive(true);
            }

            if (maxLevObj != null)
            {
                maxLevObj.SetActive(false);
            }

            
            nextEq = ConfigMng.Instance.GetMountEqRef(_equipRef.nextEquipment);

            if (nextEq == null)
            {
                hasNextEq = false;
                Debug.LogError("找不到id为：" + _equipRef.nextEquipment + "的坐骑装备配置，坐骑装备表，策划：小周");
            }
        }

        // Both lists are indexed together, so the next tier's property list must be at least as
        // long and in the same order. A missing nextEq config leaves the next values empty.
        for (int i = 0; i < _equipRef.mountequipPropList.Count; i++)
        {
            ProperSinger singer = new ProperSinger();
            singer.tag = _equipRef.mountequipPropList[i].tag;
            // Values are shown as percentages: a value of 5 now and 8 next shows as 5% and 8%.
            singer.valueOne = _equipRef.mountequipPropList[i].value + "%";
            singer.valueTwo = hasNextEq ? nextEq.mountequipPropList[i].value + "%" : string.Empty;
            prop.Add(singer);
        }

        if (propUIFather != null)
            propUIFather.AddPropertyWithString(prop);

        RefreshBase(_equipRef);
    }

    void RefreshBase(MountequipRef eqRef)
    {
        if (itemUIFather != null && eqRef != null)
        {
            // The material is shown as a preview item built from the config's upGradeMaterial id.
            var epRef = new EquipmentInfo(eqRef.upGradeMaterial, EquipmentBelongTo.PREVIEW);
            if (epRef != null)
            {
                if (itemUIForMaterial == null)
                {
                    ItemUI item = ItemUI.CreatNew(itemUIFather);
                    item.FillInfo(epRef);
                    itemUIForMaterial = item;
                }
                else
                {
                    itemUIForMaterial.FillInfo(epRef);
                }

                itemNum = GameCenter.inventoryMng.GetNumberByType(eqRef.upGradeMaterial);
                // The color tag is chosen by whether the held count meets the requirement: 3 held
                // of 5 needed picks the second color.
                string color = itemNum >= eqRef.number ? "[13ef13]" : "[ef3313]";

                if (materialLab != null)
                {
                    // Reads item name, held count in the chosen color, a closing tag, then
                    // /required in the first color, for example name 3/5.
                    materialLab.text = "[b]" + epRef.ItemName + color + itemNum + "[-][13ef13]/" + eqRef.number;
                }
            }
        }
    }

    void UpgradeEq(GameObject go)
    {
        if (equipRef != null)
        {
            // Compares with the cached itemNum; RefreshCurEq redraws on bag updates, which keeps
            // the cache current. Client message 110 is shown when the count is too low.
            if (itemNum < equipRef.number)
            {
                GameCenter.messageMng.AddClientMsg(110);
            }
            else
            {
                GameCenter.mountMng.C2S_UpgradeEQ(equipRef.id);
            }
        }
    }
}
