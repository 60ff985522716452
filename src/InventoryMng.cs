/*
 * Holds the InventoryMng state and hooks used by the handlers in InventoryMng.BackPackMng.cs: the
 * bag, worn and god-worn dictionaries, bag levels, selection, forging, quick-buy, star, city-exp
 * and power-pot fields, plus the Action fields UI code subscribes to. CreateNew binds a manager to
 * a MainPlayerMng; when the owner already has one, it calls UnRegist before Init so packet
 * handlers and event hooks are not added twice. Init registers the packet handlers, hooks
 * OnBaseUpdate and OnBackpackUpdate, and sends the first gold, star and power-pot requests. Views
 * such as RealBackPackDictionary, GodEquipDictionary, BagSumNum and BagItemNum are recomputed from
 * the dictionaries on each read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using st.net.NetBase;
using UnityEngine;

/// <summary>
/// 仅为物品管理内容;
/// </summary>
public partial class InventoryMng
{
    #region Regist

    protected MainPlayerMng belongTo = null;
    protected MainPlayerInfo actorInfo = null;
    protected bool isTidyDirty = false;

    /// <summary>
    /// A null owner logs an error and returns null; otherwise the owner's manager, new or reused,
    /// comes back bound to that owner and its MainPlayerInfo.
    /// </summary>
    public static InventoryMng CreateNew(MainPlayerMng _father)
    {
        if (_father == null)
        {
            Debug.LogError("物品管理类必须从属于一个玩家");
            return null;
        }

        // A new instance is built only when the owner has none; its Init then runs against empty
        // dictionaries.
        if (_father.inventoryMng == null)
        {
            InventoryMng mng = new InventoryMng();
            mng.belongTo = _father;
            mng.actorInfo = _father.MainPlayerInfo;

            mng.Init(_father);
            return mng;
        }
        else
        {
            // UnRegist must come before Init. It removes the handlers and hooks the previous Init
            // added and resets the selection, forging and power-pot state. The item dictionaries
            // are not cleared and keep their contents until the next full pack packet.
            _father.inventoryMng.UnRegist(_father);

            _father.inventoryMng.belongTo = _father;
            _father.inventoryMng.actorInfo = _father.MainPlayerInfo;

            _father.inventoryMng.Init(_father);

            return _father.inventoryMng;
        }
    }

    /// <summary>
    /// Packet ids map one-to-one onto the S2C handlers, and UnRegist removes exactly this set.
    /// </summary>
    protected void Init(MainPlayerMng _father)
    {
        MsgHander.Regist(0xD140, S2C_OnGotExpandBagDate);

        MsgHander.Regist(0xD007, S2C_OnGotBackPackData);
        MsgHander.Regist(0xD008, S2C_OnGotChangePackData);
        MsgHander.Regist(0xD30f, S2C_OnMeltEquipSuccess);
        MsgHander.Regist(0xD310, S2C_OnTrainingEquipData);
        MsgHander.Regist(0xD108, S2C_OnGotBoxItem);
        MsgHander.Regist(0xD117, S2C_OnGotRecast);
        MsgHander.Regist(0xD129, S2C_OnGotEquipDetail);
        MsgHander.Regist(0xD136, S2C_GetUsingItem);
        MsgHander.Regist(0xD143, S2C_GetSynthesisItem);
        MsgHander.Regist(0xD154, S2C_GetItemUseTimes);

        MsgHander.Regist(0xD160, S2C_QuickBuySucces);
        MsgHander.Regist(0xD163, S2C_DiamondBuyGoldSuccess);
        MsgHander.Regist(0xD164, S2C_GetEquipmentStar);

        MsgHander.Regist(0xD186, S2C_GetPowerPotList);

        // Use counts start empty and are refilled by S2C_GetItemUseTimes after
        // C2S_AskItemGroupUse.
        itemGroupUseTimes.Clear();

        SetIsNeedTipWhenQuickBuy(true);

        _father.MainPlayerInfo.OnBaseUpdate += ActorBaseChange;

        // Every OnBackpackUpdate now also re-runs the strengthen, star and inlay red-point check
        // through ItemNumbChange.
        OnBackpackUpdate += ItemNumbChange;

        C2S_DiamondBuyGoldCount();
        C2S_EquipmentStar();

        C2S_AskPowerPotServerData();
        // Comes after the power-pot request is sent. It creates the info object only when none
        // exists, which after UnRegist is always true.
        InitCurPowerPotInfo(_father);
    }

    protected void UnRegist(MainPlayerMng _father)
    {
        MsgHander.UnRegist(0xD140, S2C_OnGotExpandBagDate);

        MsgHander.UnRegist(0xD007, S2C_OnGotBackPackData);
        MsgHander.UnRegist(0xD008, S2C_OnGotChangePackData);
        MsgHander.UnRegist(0xD30f, S2C_OnMeltEquipSuccess);
        MsgHander.UnRegist(0xD310, S2C_OnTrainingEquipData);
        MsgHander.UnRegist(0xD108, S2C_OnGotBoxItem);
        MsgHander.UnRegist(0xD117, S2C_OnGotRecast);
        MsgHander.UnRegist(0xD129, S2C_OnGotEquipDetail);
        MsgHander.UnRegist(0xD136, S2C_GetUsingItem);
        MsgHander.UnRegist(0xD143, S2C_GetSynthesisItem);
        MsgHander.UnRegist(0xD154, S2C_GetItemUseTimes);

        MsgHander.UnRegist(0xD160, S2C_QuickBuySucces);
        MsgHander.UnRegist(0xD163, S2C_DiamondBuyGoldSuccess);
        MsgHander.UnRegist(0xD164, S2C_GetEquipmentStar);

        MsgHander.UnRegist(0xD186, S2C_GetPowerPotList);

        _father.MainPlayerInfo.OnBaseUpdate -= ActorBaseChange;

        OnBackpackUpdate -= ItemNumbChange;

        // Resetting these fields keeps a reused manager from showing the old selection, forging
        // counters or pot data.
        curSelectEquip = null;
        curPowerPotInfo = null;
        curTrainInfo = null;
        refreshTrainingEquipTimes = 0;
        restRefreshFreeTime = 0;
        restFreeTimes = 0;
    }
    #endregion

    #region Bag

    public Action OnBackpackUpdate = null;

    public Action OnEquipmentUpdate = null;

    /// <summary>
    /// Keyed by InstanceID and holding items at every position: bag, worn, god-worn and god bag.
    /// </summary>
    protected Dictionary<int, EquipmentInfo> backPackDictionary = new Dictionary<int, EquipmentInfo>();

    /// <summary>
    /// Returns the live map, so changes made through it alter the manager's own state.
    /// </summary>
    public Dictionary<int, EquipmentInfo> BackPackDictionary
    {
        get { return backPackDictionary; }
    }

    /// <summary>
    /// 背包面板显示的字典
    /// </summary>
    public Dictionary<int, EquipmentInfo> RealBackPackDictionary
    {
        // Builds a new map on each read with only positions below 10000, which are the cells shown
        // in the bag panel.
        get
        {
            Dictionary<int, EquipmentInfo> tempDic = new Dictionary<int, EquipmentInfo>();
            foreach (KeyValuePair<int, EquipmentInfo> kvpair in backPackDictionary)
            {
                if (kvpair.Value.Postion < 10000)
                {
                    tempDic[kvpair.Value.InstanceID] = kvpair.Value;
                }
            }
            return tempDic;
        }
    }

    /// <summary>
    /// 神器界面，神器背包展示的list;
    /// </summary>
    public List<EquipmentInfo> RealGodInstalledBackPackList
    {
        // Builds a new list on each read of entries whose Postion lies in 30001–40000.
        get
        {
            List<EquipmentInfo> tempList = new List<EquipmentInfo>();
            foreach (KeyValuePair<int, EquipmentInfo> kvpair in backPackDictionary)
            {
                if (kvpair.Value.Postion > 30000 && kvpair.Value.Postion <= 40000)
                {
                    tempList.Add(kvpair.Value);
                }
            }
            return tempList;
        }
    }

    public Action<EquipmentInfo> OnBackpackAddItem = null;
    public Action<EquipmentInfo> OnDoubleExpAddItem = null;

    public Action<EquipmentInfo> OnLvUseTreasure = null;
    public Action<EquipmentInfo> OnBackpackDelItem = null;
    public Action OnBackpackUpdateItemProperty = null;

    public Action OnSynthesisSuccess = null;

    public List<EquipmentInfo> equipTip = new List<EquipmentInfo>();

    public Action<EquipmentInfo> OnUpdateDetailItem = null;

    protected List<ItemUI> tidyList = null;

    protected EquipmentInfo curSelectEquip = null;

    public EquipmentInfo CurSelectEquip
    {
        get
        {
            // Re-reads the worn item in the selection's slot, so the selection follows the newest
            // EquipmentInfo after pack packets replace the objects.
            if (curSelectEquip != null && EquipDictionary.ContainsKey(curSelectEquip.Slot))
            {
                curSelectEquip = EquipDictionary[curSelectEquip.Slot];
            }

            return curSelectEquip;
        }

        set
        {
            curSelectEquip = value;
            if (OnSelectEquip != null)
                OnSelectEquip(curSelectEquip);
        }
    }

    protected EquipmentInfo curSelectDonateInfo = null;

    public int rewardNum = 0;

    public EquipmentInfo CurSelectDonateInfo
    {
        get
        {
            // Refreshes by InstanceID, so the selection picks up new stack counts; it keeps the
            // old object once the item leaves the bag.
            if (curSelectDonateInfo != null && backPackDictionary.ContainsKey(curSelectDonateInfo.InstanceID))
            {
                curSelectDonateInfo = backPackDictionary[curSelectDonateInfo.InstanceID];
            }

            return curSelectDonateInfo;
        }

        set { curSelectDonateInfo = value; }

    }

    /// <summary>
    /// Looks up by InstanceID, not by EID, and returns null when absent.
    /// </summary>
    public EquipmentInfo GetEquipInfoByID(int ID)
    {
        if (backPackDictionary.ContainsKey(ID))
            return backPackDictionary[ID];
        return null;
    }

    protected List<EquipmentInfo> boxGotItems = new List<EquipmentInfo>();

    public List<EquipmentInfo> BoxGotItems
    {
        get { return boxGotItems; }
    }

    /// <summary>
    /// Keyed by EquipSlot; each value is stored under its own Slot by the pack handlers.
    /// </summary>
    protected Dictionary<EquipSlot, EquipmentInfo> equipDictionary = new Dictionary<EquipSlot, EquipmentInfo>();

    public Dictionary<EquipSlot, EquipmentInfo> EquipDictionary
    {
        get { return equipDictionary; }
    }

    protected Dictionary<EquipSlot, EquipmentInfo> godEquipDictionary = new Dictionary<EquipSlot, EquipmentInfo>();

    /// <summary>
    /// 已装备的神器
    /// </summary>
    public Dictionary<EquipSlot, EquipmentInfo> GodEquipDictionary
    {
        get
        {
            // Returns a new copy sorted by EquipSlot on each read, so changes to it do not reach
            // godEquipDictionary.
            return godEquipDictionary.OrderBy(p => p.Key).ToDictionary((o) => o.Key, (o) => o.Value);
        }
    }

    /// <summary>
    /// Starts at EffctCommon so the first box packet plays its reward; S2C_OnGotBoxItem then resets
    /// it to None.
    /// </summary>
    public GiftType gifttype = GiftType.EffctCommon;

    public List<EquipmentInfo> randomChestList = new List<EquipmentInfo>();

    private BagFunType curBagType = BagFunType.ALL;
    public BagFunType CurBagFunType
    {
        get
        {
            return curBagType;
        }
        set
        {
            // BagTypeChange fires on every set, even when the value is unchanged.
            curBagType = value;
            if (BagTypeChange != null)
            {
                BagTypeChange();
            }
        }
    }

    public Action BagTypeChange = null;
    public Action OnSelectRecycle = null;
    public Action CleanRecycle = null;

    public bool IsBagFull
    {
        // Full when the used cells reach capacity; this also holds when the count goes above
        // capacity.
        get { return BagSumNum <= BagItemNum; }
    }

    public Action<SubGUIType> OnBagFullOpenWnd = null;

    public int BagSumNum
    {
        // Example: Baglv 2, ExtraBaglv 1, 5 cells per level and 60 initial cells give 3 * 5 + 60 =
        // 75.
        get { return (Baglv + ExtraBaglv) * AddBagNum + InitBagNum; }
    }

    public int BagItemNum
    {
        // Every map entry minus the worn and god-worn items and minus GetGodEquipList. Example: 80
        // entries, 8 worn, 2 god-worn and 5 god list items give 65 cells in use.
        get { return backPackDictionary.Count - equipDictionary.Count - godEquipDictionary.Count - GetGodEquipList().Count; }
    }

    protected int baglv = 0;

    public int Baglv
    {
        get { return baglv; }
    }

    protected int extrabaglv = 0;

    public int ExtraBaglv
    {
        get { return extrabaglv; }
    }

    protected int godbaglv = 0;

    public int GodBaglv
    {
        get { return godbaglv; }
    }

    /// <summary>
    /// 当前神器栏位穿戴神器的数量
    /// </summary>
    public int GodBagItemNum
    {
        // Counts god equipment in 30001–40000 among GetGodEquipList's entries.
        get
        {
            int itemNum = 0;
            List<EquipmentInfo> list = new List<EquipmentInfo>(GetGodEquipList());
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].IsGodEquip && list[i].Postion > 30000 && list[i].Postion <= 40000)
                {
                    itemNum++;
                }
            }
            return itemNum;
        }
    }

    /// <summary>
    /// 当前的神器器栏位是否已满
    /// </summary>
    public bool IsGodBagFull
    {
        // Compares against GodInstalledTotalBagNum, which grows with GodBaglv.
        get { return GodInstalledTotalBagNum <= GodBagItemNum; }
    }

    public Action GetRecast = null;

    protected List<int> recastList = new List<int>();

    public List<int> RecastList
    {
        get { return recastList; }
    }

    public Action OnEquipUpdate = null;

    public static Action<int> onAddEquipForTip = null;
    public static Action<int> onDelEquipForTip = null;

    public Action<EquipmentInfo> OnOpenUseConditionWnd = null;


    public Action<EquipmentInfo> OnSelectEquip = null;
    public Action<EquipmentInfo> OnSelectItem = null;

    public Action OnQuickRecycle = null;

    #endregion

    #region 大炉子

    protected PowerPotInfo curPowerPotInfo = null;

    public PowerPotInfo CurPowerPotInfo
    {
        get { return curPowerPotInfo; }
    }

    protected void InitCurPowerPotInfo(MainPlayerMng _mng)
    {
        // Only creates the info object when none exists, so an existing one keeps its data.
        if (curPowerPotInfo == null)
        {
            curPowerPotInfo = new PowerPotInfo(_mng);
        }
    }

    #endregion

    #region Forging

    public Action OnCurTrainTypeUpdate;
    /// <summary>
    /// Read by C2S_Recycle, which sends each value's InstanceID and full stack.
    /// </summary>
    public Dictionary<int, EquipmentInfo> recycleDictionary = new Dictionary<int, EquipmentInfo>();
    /// <summary>
    /// Maps item group id to its used count, as read by SurplusUseTime.
    /// </summary>
    protected Dictionary<int, int> itemGroupUseTimes = new Dictionary<int, int>();
    public int refreshTrainingEquipTimes = 0;
    /// <summary>
    /// Drives the Forging red point through RefreshTrainRedPoint whenever it is above zero.
    /// </summary>
    public int restFreeTimes = 0;
    public int restRefreshFreeTime = 0;
    public EquipmentInfo curTrainInfo = null;
    public bool isCostDiamondStrength = false;
    public Action<EquipmentInfo> OnBackpackHaveRewardBox = null;
    public Action<EquipmentInfo> OnBackpackHaveBetterEquipment = null;
    public List<EquipmentInfo> curTrainingEquipList = new List<EquipmentInfo>();

    #endregion
    #region 补充属性

    public Action OnBetterEquip = null;//获得更强装备

    #endregion
    #region QuickBuy

    public Action QuickBuySuccesEvent = null;

    #endregion

    #region  单日免费购买金币
    public bool isNeedTipWhenQuickBuy = true;
    /// <summary>
    /// The coin purchase count set from buy_coin_time; CurBuyGoldRef reads row times + 1.
    /// </summary>
    protected int times = 0;

    public bool quickBuyreminder = true;

    /// <summary>
    /// The last coin packet; GoldRedPoint reads its free_times.
    /// </summary>
    public pt_buy_coin_d163 exchangeinfo = null;

    public Action DiamondBuyGoldSuccessEvent = null;
    #endregion

    #region Star

    /// <summary>
    /// Changed only through the Star setter, which fires OnStarUpdate on a real change.
    /// </summary>
    protected int star = 0;
    public Action OnStarUpdate = null;

    #endregion

    #region Church

    public Action StartCityExpEvent = null;

    public Action EndCityExpEvent = null;

    protected bool isCityExp = false;

    #endregion

    #region PowerPot

    public Action OpenPowerPotEvent = null;

    public Action UpPowerPotLevelEvent = null;

    #endregion 送礼物相关
    public bool firstLoginJugeGiftCanUse = false;
}
