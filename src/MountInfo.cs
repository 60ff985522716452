/*
 * Holds one mount's server state and resolves its display and stat values from configuration
 * tables. Data comes in through a constructor and later through the Update overloads or
 * UpdateMountInfo. Each of these rewrites serverData, compares the skin and config ids with
 * oldChangeID and oldMountID, and then either asks the owning PlayerBaseInfo to rebuild the mount
 * or fires the ride-state callbacks. ProcessEquipment turns the six equipment values into eqDic
 * and a deduplicated bone-effect list, then EqPropSet fills the current-versus-next-level
 * comparison. Most getters prefer the illusion row over the base mount row, and both rows are
 * looked up lazily and cached.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class MountInfo : ActorInfo
/// <summary>
/// 坐骑数据信息类封装
/// </summary>
{
    protected bool hasInited = false;
    /// <summary>
    /// Owner whose UpdateMount and OnMountRideStateUpdate are called when the skin, config or ride
    /// state changes; it may stay null, and every use checks for that.
    /// </summary>
    protected PlayerBaseInfo ownerInfo = null;
    public System.Action<bool> OnRideStateUpdate;
    public System.Action OnBeFeeded;
    public System.Action OnChange;
    public System.Action OnMoungSkinEvent;
    public System.Action OnFeedCritEvent;
    protected MountRef refData = null;
    protected MountIllusionRef illusionRefData = null;
    /// <summary>
    /// Typed view of the base class's od field, so serverData and od always refer to the same
    /// object.
    /// </summary>
    protected MountData serverData { get { return od as MountData; } set { od = value; } }
    /// <summary>
    /// Compared with serverData.configID in the Update overloads; a difference makes the owner
    /// rebuild the mount.
    /// </summary>
    protected int oldMountID = 0; //记录初始坐骑ID
    /// <summary>
    /// Starts at -1, so the first skin id of 0 or more seen by Update counts as a change.
    /// </summary>
    public int oldChangeID = -1; //记录幻化ID（只用于第一次进入创建坐骑判断发生改变）
    protected EquipmentInfo previewItem = null;
    public int oldLevel = 0;//旧等级
    /// <summary>
    /// Position-to-equipment map; ProcessEquipment rebuilds it from eqQualityList, while the panel
    /// constructor replaces it with the caller's dictionary.
    /// </summary>
    protected Dictionary<MountEqPosition, MountequipRef> eqDic = new Dictionary<MountEqPosition, MountequipRef>();
    protected List<BoneEffectRef> boneEffectList = new List<BoneEffectRef>();
    protected string assetName = string.Empty;
    /// <summary>
    /// Filled by EqPropSet with one before/after pair per stat of the next config row.
    /// </summary>
    protected List<ProperSinger> propDic = new List<ProperSinger>();//属性对比
    protected bool isMoving = false;
    
    public MountInfo(){}

    public MountInfo(MountData _actorData)
    {
        serverData = _actorData;
    }

    /// <summary>
    /// 仅仅用来给player创建坐骑运用
    /// </summary>
    /// <param name="_actorData">Actor data.</param>
    /// <param name="_info">Info.</param>
    public MountInfo(MountData _actorData, PlayerBaseInfo _info)
    {
        hasInited = true;
        this.serverData = _actorData;
        ownerInfo = _info;
        // RefData looks up the config row for serverData.configID, so the preview item is only
        // built when that row exists.
        if (RefData != null)
        {
            previewItem = new EquipmentInfo(RefData.itemID, 1, EquipmentBelongTo.PREVIEW);
        }
        //创建坐骑时，不管是否骑乘，都需要通知PlayerBaseInfo防止数据没有保存
        if (ownerInfo != null)
        {
            ownerInfo.UpdateMount(this);
        }
        // Runs after UpdateMount, so eqDic and the bone effects are rebuilt from this data's
        // eqQualityList.
        ProcessEquipment();
    }

    /// <summary>
    /// 操作坐骑属性面板里坐骑数据的更新
    /// </summary>
    public MountInfo(int _itemID,Dictionary<MountEqPosition, MountequipRef> _eqDic, PlayerBaseInfo _info)
	{
		// Creates a fresh MountData when the base left od empty, so the configID write below has
		// an object to hold it.
		if(serverData == null)
		{
			serverData = new MountData ();
		}
        // Always starts from config row 1, because this path receives no mount id.
        MountRef _ref = ConfigMng.Instance.GetMountRef(1);  //底义数据如果随策划配置，那么此处ID会有问题，之前协议中没有ID过来
        if (_ref == null)
        {
            UnityEngine.Debug.LogError("找不到id为 1 的坐骑数据配置，请检查坐骑表，策划：李明");
            // Returning here leaves eqDic, refData and the illusion row unset, so the getters fall
            // back to their empty or zero values.
            return;
        }
        this.serverData.configID = _ref.mountId;
		this.eqDic = _eqDic;
		this.refData = _ref;

        this.ownerInfo = _info;
		// ItemID reads RefData, which now matches row 1. A different item id means the panel shows
		// an illusion, so that row and its model are taken instead.
		if(_itemID != ItemID)
		{
			MountIllusionRef _illRef = ConfigMng.Instance.GetMountIllusionRefByItemID(_itemID);
            if (_illRef == null)
            {
                Debug.LogError("找不到物品id为" + _itemID + "的坐骑幻化数据配置，请检查坐骑幻化表，策划：李明");
            }
            else
            {
			    illusionRefData = _illRef;
			    AssetName = _illRef.mountModel;
            }
		}

        // Builds bone effects from the given eqDic directly instead of calling ProcessEquipment,
        // which would clear eqDic and rebuild it from eqQualityList.
        if (EqDic != null)
        {
            foreach (MountequipRef equipRef in EqDic.Values)
            {
                if (equipRef == null)
                    continue;
                EquipmentRef itemRef = ConfigMng.Instance.GetEquipmentRef(equipRef.itemID);
                if (itemRef != null)
                {
                   
                    for (int i = 0; i < itemRef.boneEffectList.Count; i++)
                    {
                        if (!boneEffectList.Contains(itemRef.boneEffectList[i]))  //避免列表里有重复的
                        {
                            boneEffectList.Add(itemRef.boneEffectList[i]);
                        }
                    }
                }
                else
                {
                    Debug.LogError("找不到id为" + equipRef.itemID + "的物品数据，请检查物品表，策划：赵强");
                }
            }
        }
	}

    /// <summary>
    /// 网络推送，属性数据创建
    /// </summary>
    /// <param name="_msg"></param>
    public MountInfo(st.net.NetBase.scene_ply _msg, PlayerBaseInfo _belongto)
    {
        ownerInfo = _belongto;
        serverData = new MountData();
        serverData.configID = (int)_msg.ride_type;
        serverData.saddle = (int)_msg.eq1;
        serverData.horseShoe = (int)_msg.eq2;
        serverData.head = (int)_msg.eq3;
        serverData.armor = (int)_msg.eq4;
        serverData.reins = (int)_msg.eq5;
        serverData.foot = (int)_msg.eq6;
        // The list order saddle, horseShoe, head, armor, reins, foot gives index 0 to 5, and
        // ProcessEquipment casts each index to MountEqPosition.
        serverData.eqQualityList.Add(serverData.saddle); //0
        serverData.eqQualityList.Add(serverData.horseShoe); //1
        serverData.eqQualityList.Add(serverData.head); //2
        serverData.eqQualityList.Add(serverData.armor); //3
        serverData.eqQualityList.Add(serverData.reins); //4
        serverData.eqQualityList.Add(serverData.foot); //5
        
        serverData.curChangeId = (int)_msg.currskin;
        serverData.isRiding = _msg.ride_state == 1;

        // Also tells the owner the ride state right away, so listeners get a value even before any
        // Update arrives.
        if (OnRideStateUpdate != null)
        {
            OnRideStateUpdate(serverData.isRiding);
        }
        if (ownerInfo != null)
        {
            if(ownerInfo.OnMountRideStateUpdate != null)  //解决坐骑相关属性为空的问题
            {
                ownerInfo.OnMountRideStateUpdate(serverData.isRiding, true);
            }
        }
        else
        {
            Debug.LogError("坐骑的ownerInfo数据为空");
        }
        ProcessEquipment();
    }

	/// <summary>
	/// 操作坐骑属性面板里坐骑数据的更新
	/// </summary>
    public void UpdateOpcMount(MountData _actorData)
	{
        serverData.opcMountID = _actorData.opcMountID;
        serverData.curChangeId = _actorData.curChangeId;
        serverData.opcSkinChangeList = _actorData.opcSkinChangeList;
        serverData.opcMountEquioList = _actorData.opcMountEquioList;
    }

    /// <summary>
    /// 网络推送信息刷新坐骑状态
    /// </summary>
    /// <param name="_msg"></param>
    public void Update(st.net.NetBase.scene_ply _msg)
    {
        // Keeps the previous ride state so a change can be detected after the message overwrites
        // it.
        bool _tempRideState = serverData.isRiding;
        serverData.configID = (int)_msg.ride_type;
        serverData.saddle = (int)_msg.eq1;
        serverData.horseShoe = (int)_msg.eq2;
        serverData.head = (int)_msg.eq3;
        serverData.armor = (int)_msg.eq4;
        serverData.reins = (int)_msg.eq5;
        serverData.foot = (int)_msg.eq6;
        // Cleared before refilling so the list always holds exactly six entries in position order.
        serverData.eqQualityList.Clear();
        serverData.eqQualityList.Add(serverData.saddle); //0
        serverData.eqQualityList.Add(serverData.horseShoe); //1
        serverData.eqQualityList.Add(serverData.head); //2
        serverData.eqQualityList.Add(serverData.armor); //3
        serverData.eqQualityList.Add(serverData.reins); //4
        serverData.eqQualityList.Add(serverData.foot);

        serverData.curChangeId = (int)_msg.currskin;
        serverData.isRiding = _msg.ride_state == 1;

        // A skin change counts only when at least one side is 0 or above. For example, old -1 and
        // new -1 does not count, but old -1 and new 0 does. A config id change always counts.
        // Either one triggers a full rebuild through the owner, and the ride-state callbacks are
        // then skipped.
        if (((oldChangeID >= 0 || serverData.curChangeId >= 0) && serverData.curChangeId != oldChangeID) || oldMountID != serverData.configID)
        {
            oldChangeID = serverData.curChangeId;
            oldMountID = serverData.configID;
            if (ownerInfo != null)
            {
                ownerInfo.UpdateMount(this);
            }
        }else if(_tempRideState != serverData.isRiding)
        {
            if (OnRideStateUpdate != null)
            {
                OnRideStateUpdate(serverData.isRiding);
            }
            if (ownerInfo != null && ownerInfo.OnMountRideStateUpdate != null)  //解决坐骑相关属性为空的问题
            {
                ownerInfo.OnMountRideStateUpdate(serverData.isRiding, true);
            }
        }
        // Runs on every message, whichever branch was taken, so equipment stays current.
        ProcessEquipment();
    }

    /// <summary>
    /// 第一次进入重连时候有创建马ID的回调
    /// </summary>
    /// <param name="_msg"></param>
    public void Update(pt_broadcast_ride_info_e114 _msg)
    {
        bool _tempRideState = serverData.isRiding;
        serverData.isRiding = _msg.ride_state == 1;
        // When the message says not riding, config, equipment and skin keep their earlier values
        // and only isRiding changes.
        if (serverData.isRiding)
        {
            serverData.configID = (int)_msg.ride_type;
            serverData.saddle = (int)_msg.eq1;
            serverData.horseShoe = (int)_msg.eq2;
            serverData.head = (int)_msg.eq3;
            serverData.armor = (int)_msg.eq4;
            serverData.reins = (int)_msg.eq5;
            serverData.foot = (int)_msg.eq6;
            serverData.eqQualityList.Clear();
            serverData.eqQualityList.Add(serverData.saddle); //0
            serverData.eqQualityList.Add(serverData.horseShoe); //1
            serverData.eqQualityList.Add(serverData.head); //2
            serverData.eqQualityList.Add(serverData.armor); //3
            serverData.eqQualityList.Add(serverData.reins); //4
            serverData.eqQualityList.Add(serverData.foot); //5
            serverData.curChangeId = (int)_msg.currskin;
            // IllusionRefData does not reload when the skin id is 0 and would return the cached
            // row, so clearing it here makes the base mount show.
            if (serverData.curChangeId == 0)
            { 
                illusionRefData = null; 
            }
        }
        
        // Refreshed on every message, even when not riding, so the cached row matches the stored
        // configID.
        refData = ConfigMng.Instance.GetMountRef(serverData.configID);
        if (refData == null)
        {
            Debug.LogError("找不到id为" + serverData.configID + "的坐骑数据，请检查坐骑表，策划：李明");
        }

        if (((oldChangeID >= 0 || serverData.curChangeId >= 0) && serverData.curChangeId != oldChangeID) || oldMountID != serverData.configID)
        {
            oldChangeID = serverData.curChangeId;
            oldMountID = serverData.configID;
            if (ownerInfo != null)
            {
                ownerInfo.UpdateMount(this);
            }
        }
        else if (_tempRideState != serverData.isRiding)
        {
            if (OnRideStateUpdate != null)
            {
                OnRideStateUpdate(serverData.isRiding);
            }
            if(ownerInfo != null && ownerInfo.OnMountRideStateUpdate != null)  //解决坐骑相关属性为空的问题
            {
                ownerInfo.OnMountRideStateUpdate(serverData.isRiding, true);
            }
        }
    }

    /// <summary>
    /// Unlike the network overloads, isRiding is copied only in the else branch. When the skin or
    /// config id differs, the owner rebuilds the mount and the stored ride state stays unchanged.
    /// </summary>
    public void Update(MountData _actorData)
    {
        serverData.saddle = _actorData.saddle;
        serverData.horseShoe = _actorData.horseShoe;
        serverData.head = _actorData.head;
        serverData.armor = _actorData.armor;
        serverData.reins = _actorData.reins;
        serverData.foot = _actorData.foot;
        serverData.eqQualityList.Clear();
        serverData.eqQualityList.Add(serverData.saddle); //0
        serverData.eqQualityList.Add(serverData.horseShoe); //1
        serverData.eqQualityList.Add(serverData.head); //2
        serverData.eqQualityList.Add(serverData.armor); //3
        serverData.eqQualityList.Add(serverData.reins); //4
        serverData.eqQualityList.Add(serverData.foot); //5
        // Compares against the incoming data before copying, so the stored values act as the old
        // state here.
        if (serverData.curChangeId != _actorData.curChangeId || serverData.configID != _actorData.configID)
        {
            serverData.curChangeId = _actorData.curChangeId;
            serverData.configID = _actorData.configID;
            if (ownerInfo != null)
            {
                ownerInfo.UpdateMount(this);
            }
        }
        else if (serverData.isRiding != _actorData.isRiding)
        {
            serverData.isRiding = _actorData.isRiding;
            if (OnRideStateUpdate != null)
            {
                OnRideStateUpdate(_actorData.isRiding);
            }
            if (ownerInfo != null && ownerInfo.OnMountRideStateUpdate != null)  //解决坐骑相关属性为空的问题
            {
                ownerInfo.OnMountRideStateUpdate(_actorData.isRiding, true);
            }
        }
        ProcessEquipment();
        // Marks the mount as filled from a full MountData.
        hasInited = true;
    }

    /// <summary>
    /// 更新坐骑属性(网络包推送)
    /// </summary>
    /// <param name="_type"></param>
    /// <param name="_value"></param>
    public void UpdateMountInfo(int _type, int _value)
    {
        if(serverData == null)
        {
            Debug.LogError("坐骑数据 serverData 为空，程序：王伟");
            return;
        }
        // The raw type number is cast straight to the enum; numbers without a case reach the
        // default branch and only log.
        MountPropChangeType _changeType = (MountPropChangeType)_type;
        switch (_changeType)
        {
            case MountPropChangeType.ID:
                this.oldMountID = serverData.configID;
                this.serverData.configID = _value;
                // Level and config id share one value: a level-up moves to the next config row,
                // which is why NextLvProp reads configID + 1.
                serverData.baseValueDic[ActorBaseTag.Level] = (ulong)_value;  //坐骑升级等级为id
                if (OnBaseUpdate != null)
                {
                    OnBaseUpdate(ActorBaseTag.Level, (int)serverData.baseValueDic[ActorBaseTag.Level], false);
                }
                break;
            case MountPropChangeType.EXP:
                serverData.baseValueDic[ActorBaseTag.Exp] = (ulong)_value;
                // Refreshes the comparison list after a feed, before OnBeFeeded lets listeners
                // redraw.
                EqPropSet();
                if (OnBeFeeded != null)
                {
                    OnBeFeeded();
                }
                break;
            case MountPropChangeType.RIDINGSTATE:
                serverData.isRiding = _value == 0;
                if (OnRideStateUpdate != null)
                {
                    OnRideStateUpdate(serverData.isRiding);
                }
                break;
            case MountPropChangeType.MOUNTCHANGE:
                // Saves the current skin before overwriting it, so OnChange fires only when the
                // new value actually differs.
                oldChangeID = serverData.curChangeId;
                serverData.curChangeId = _value;
                bool _tempValue = oldChangeID == serverData.curChangeId;
                if(_value == 0)
                { 
                    // Same reason as in the e114 update: a cached illusion row would otherwise
                    // outlive a reset to skin 0.
                    illusionRefData = null;
                }
                if (OnChange != null && !_tempValue)
                {
                    OnChange();
                }
                break;
            case MountPropChangeType.CRITTIP:
                if (OnFeedCritEvent != null)
                {
                    OnFeedCritEvent();
                }
                break;
            default:
                Utils.DebugLog("未找到对应属性");
                break;
        }
    }
    #region 装备数据处理

    /// <summary>
    /// Rebuilds eqDic and boneEffectList from scratch each time, so positions whose value has no
    /// equipment config row end up absent from eqDic rather than holding an old entry.
    /// </summary>
    protected void ProcessEquipment()
    {
        eqDic.Clear();
        for (int i = 0; i < serverData.eqQualityList.Count; i++)
        {
            // The stored value for each position is used directly as the key of the mount
            // equipment table.
            MountequipRef equipRef = ConfigMng.Instance.GetMountEqRef(serverData.eqQualityList[i]);
            if (equipRef != null)
            {
                if (!eqDic.ContainsKey((MountEqPosition)i))
                {
                    eqDic.Add((MountEqPosition)i, equipRef);
                }
                else
                {
                    eqDic[(MountEqPosition)i] = equipRef;
                }
            }
        }
        // Bone effects are gathered from every equipped item, and an effect shared by two items is
        // kept once.
        boneEffectList.Clear();
        foreach (MountequipRef equipRef in EqDic.Values)
        {
            if (equipRef == null)
                continue;
            EquipmentRef itemRef = ConfigMng.Instance.GetEquipmentRef(equipRef.itemID);
            if (itemRef != null)
            {
                if (itemRef.boneEffectList.Count > 0)
                {
                    for (int i = 0; i < itemRef.boneEffectList.Count; i++)
                    {
                        if (!boneEffectList.Contains(itemRef.boneEffectList[i]))  //避免列表里有重复的
                        {
                            boneEffectList.Add(itemRef.boneEffectList[i]);
                        }
                    }
                }
            }
            else
            {
                Debug.LogError("找不到物品id为：" + equipRef.itemID + "的物品数据，请检查物品配置表，策划：赵强");
            }
           
        }
        // Called last so the comparison uses the config row current after the caller's update.
        EqPropSet();
    }
    /// <summary>
    /// Pairs stat i of the current row with stat i of the next row. It is empty when there is no
    /// current row or no next row, as at max level.
    /// </summary>
    protected void EqPropSet()
    {
        propDic.Clear();
        if (RefData != null && NextLvProp != null)
        {
            for (int i = 0; i < NextLvProp.Count; i++)
            {
                ProperSinger _ps = new ProperSinger();
                _ps.tag = NextLvProp[i].tag;
                _ps.before = refData.propList[i].value;
                _ps.after = NextLvProp[i].value;
                propDic.Add(_ps);
            }
        }
    }
    #endregion

    #region 属性
    /// <summary>
    /// Cached config row, fetched again whenever serverData.configID differs from the cached
    /// mountId. When the lookup fails it logs and returns null, and the failed lookup is repeated
    /// on the next read.
    /// </summary>
    protected MountRef RefData
    {
        get
        {
            if (refData == null || refData.mountId != serverData.configID)
            {
                refData = ConfigMng.Instance.GetMountRef(serverData.configID);
                if(refData == null)
                {
                    Debug.LogError("找不到id为：" + serverData.configID + "的坐骑数据，请检查坐骑配置表，策划：李明");
                    return null;
                }
            }
            return refData;
        }
    }
    /// <summary>
    /// A skin id of 0 means no illusion. In that case no lookup happens and whatever is cached is
    /// returned, which callers clear on reset. Any other id reloads the row when the cache is empty
    /// or holds a different id.
    /// </summary>
    protected MountIllusionRef IllusionRefData
    {
        get
        {
            if ((illusionRefData == null || illusionRefData.id != serverData.curChangeId) && serverData.curChangeId != 0)
            {
                illusionRefData = ConfigMng.Instance.GetMountIllusionRef(serverData.curChangeId);
                if (illusionRefData == null)
                {
                    Debug.LogError("找不到id为：" + serverData.curChangeId + "的坐骑幻化数据，请检查坐骑幻化配置表，策划：李明");
                    return null;
                }
                
            }
            return illusionRefData;
        }
    }
    public int ConfigID
    {
        get
        {
            return serverData.configID;
        }
    }
    public int ItemID
    {
        get
        {
            return RefData == null ? 0 : RefData.itemID;
        }
    }

	public int changeMountItemID
	{
		get{
			// Returns 0 when no illusion applies, so callers can treat 0 as no skin item.
			return IllusionRefData != null ? IllusionRefData.illusionltem : 0;
		}
	}

    public ulong OwnerID
    {
        get
        {
            return ownerInfo == null ? 0 : (ulong)ownerInfo.ServerInstanceID;
        }
    }
    public int CurChangeID
    {
        get
        {
            return serverData.curChangeId;
        }
    }
    /// <summary>
    /// 当前使用的坐骑的重铸类型
    /// </summary>
    public RecastType MoveRecastType
    {
        // The illusion's recast type takes priority; without it the base row is used, and 0 when
        // neither exists.
        get { return IllusionRefData == null ? (RefData == null ? 0 : RefData.recastType) : IllusionRefData.recastType; }
    }
    public Dictionary<MountEqPosition, MountequipRef> EqDic
    {
        get
        {
            return eqDic;
        }
    }
    public bool IsRiding
    {
        get
        {
            return serverData.isRiding;
        }
    }
    public List<BoneEffectRef> BoneEffectList
    {
        get
        {
            return boneEffectList;
        }
    }
    public float CurExpProcess
    {
        get
        {
            // Fraction of the current level's experience, capped at 1. For example, 50 of 200
            // gives 0.25, and 250 of 200 gives 1.
            return Mathf.Min(1, (float)serverData.baseValueDic[ActorBaseTag.Exp] / CurLevelNeedExp);
        }
    }
    public int curExp
    {
        get { return (int)serverData.baseValueDic[ActorBaseTag.Exp]; }
    }
    public int CurLevelNeedExp
    {
        get
        {
            return RefData == null ? 0 : RefData.explain;
        }
    }
    public bool HasInitFromServer
    {
        get
        {
            return serverData.hasInit;
        }
    }
    #region Config表相关
    public Vector3 frontPoint
    {
        get
        {
            return RefData == null ? Vector3.zero : RefData.frontPoint;
        }
    }

    public Vector3 BehindPoint
    {
        get
        {
            return RefData == null ? Vector3.zero : RefData.behindPoint;
        }
    }

    public bool HaveEffect
    {
        get
        {
            return IllusionRefData == null ? false : IllusionRefData.haveEffect;
        }
    }

    public string Name
    {
        get { return IllusionRefData != null ? IllusionRefData.illusionName : (RefData == null ? string.Empty : RefData.mountName); }
    }
    public string Description
    {
        get { return RefData == null ? string.Empty : RefData.text; }
    }
    public EquipmentInfo PreviewItem
    {
        get { return previewItem; }
    }
     public Vector3 PreviewPos
    {
        // Preview position and rotation come from the illusion row when present, else the base
        // row, else zero.
        get { return IllusionRefData != null ? IllusionRefData.previewPscale : (RefData == null ? Vector3.zero : RefData.previewPscale); }
    }
    public Vector3 PreviewRot
    {
        get { return IllusionRefData != null ? IllusionRefData.previewRscale : (RefData == null ? Vector3.zero : RefData.previewRscale); }
    }
    public int Level
    {
        get { return (int)serverData.baseValueDic[ActorBaseTag.Level]; }
    }
    public float NameHightDiff
    {
        get
        {
            // Negative configured offsets are clamped to 0, so the name is never lowered.
            return RefData == null ? 0 : Mathf.Max(0, RefData.addNameHigh);
        }
    }
    public string AssetName
    {
        get
        {
            // Reading this also overwrites the stored assetName, so a value set through the setter
            // lasts only until the next read.
            if (IllusionRefData != null)
            {
                assetName = IllusionRefData.mountModel;
                return assetName;
            }
            else
            {
                assetName = RefData.mountModel;
                return assetName;
            }
        }
        set { assetName = value; }
    }
    public string AssetURL
    {
        get
        {
            if (IllusionRefData != null)
            {
                // Same model choice as AssetName, but turned into a full path under the persistent
                // data folder.
                return AssetMng.GetPathWithExtension(IllusionRefData.mountModel, AssetPathType.PersistentDataPath);
            }
            else
            {
                return RefData == null ? string.Empty : AssetMng.GetPathWithExtension(RefData.mountModel, AssetPathType.PersistentDataPath);
            }

        }
    }

    public bool IsMoving
    {
        get { return isMoving; }
        set
        {
            if (isMoving != value)
            {
                isMoving = value;
            }
        }
    }
    public int MaxLevel
    {
        // Uses the number of mount config rows as the top level, since each level is one row.
        get { return RefData == null ? 0 : ConfigMng.Instance.GetMountCount(); }
    }
    public bool CanLevelUp
    {
        get
        {
            if(RefData == null) return false;
            // Requires at least one feed item in the inventory and an owner. The mount level must
            // then be below both the owner's level and MaxLevel.
            if (GameCenter.inventoryMng.GetNumberByType(FeedID) > 0 && ownerInfo != null)
            {
                return (int)serverData.baseValueDic[ActorBaseTag.Level] < ownerInfo.Level && (int)serverData.baseValueDic[ActorBaseTag.Level] < MaxLevel;
            }

            return false;
        }
    }
    public bool CanUpEq
    {
        get
        {
            int _needUpCount = 0;
            // Returns true as soon as one equipped position has enough upgrade material. It also
            // needs a quality below the table size divided by 6, the number of positions; for
            // example, 60 rows allow qualities below 10.
            foreach (MountequipRef refData in EqDic.Values)
            {
               int NeedNum = GameCenter.inventoryMng.GetNumberByType(refData.upGradeMaterial); //获取玩家当前道具数量和刚配置中配的道具数量对比
               if(NeedNum >= refData.number && ConfigMng.Instance.GetMountEqRefTable().Count / 6 > refData.quality) //进阶后不能大于最大值，坐骑装备表有6个部位
               {
                  _needUpCount++;
                  break;
               } 
            }
            return _needUpCount == 0 ? false : true;
        }
    }
    public List<ProperSinger> PropDic
    {
        get { return propDic; }
    }
    /// <summary>
    /// 下一等级属性
    /// </summary>
    public List<MountProp> NextLvProp
    {
        get
        {
            // The row for configID + 1 holds the next level's stats; null means no next level
            // exists.
            MountRef _ref = ConfigMng.Instance.GetMountRef(serverData.configID + 1);
            return _ref == null ? null : _ref.propList;
        }
    }
    public int FightValue
    {
        get { return serverData.fightValue; }
    }
    public int FeedID
    {
        get { return RefData == null ? 0 : RefData.feedID; }
    }

    public int OpcMountID
    {
        get
        {
            return serverData.opcMountID;
        }
    }

    public List<st.net.NetBase.illusion_list> OpcSkinChangeList
    {
        get
        {
            return serverData.opcSkinChangeList; 
        }
    }

    public List<st.net.NetBase.mount_equip_list> OpcMountEquioList
    {
        get
        {
           return serverData.opcMountEquioList; 
        }
    }
    public float CenterHeight
    {
        get
        {
            if (IllusionRefData != null)
            {
                return IllusionRefData.centerHeight;
            }
            else
            {
                // Returns -1 when no config row exists; the illusion row's height is used first
                // when present.
                return RefData == null ? -1 : RefData.centerHeight;
            }

        }
    }

    public Vector3 RidePoint
    {
        get
        {
            // Ride point follows the same order: illusion row, then base row, then the origin.
            if (IllusionRefData != null)
            {
                return IllusionRefData.ridePoint;
            }
            else
            {
                return RefData == null ? Vector3.zero : RefData.ridePoint;
            }
        }
    }
    #endregion
    #endregion
}
