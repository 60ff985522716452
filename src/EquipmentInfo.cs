/*
 * Wraps one item as a server record plus its static config row, and derives display, pricing,
 * upgrade and comparison values from both. The constructors fill an EquipmentServerData, from
 * loose ids and counts or from an item_des. The matching EquipmentRef row is fetched from
 * ConfigMng by etype on first use and cached. Strengthening and star-up getters combine the
 * current LV and Star with ImproveRef and StarLevelRef rows for the current or next step.
 * Comparison and affordability checks query GameCenter's inventory, main-player and gem managers.
 * OnPropertyUpdate is raised when SetBelongTo or the IsLocked setter changes a value.
 */
using LitJson;
using System;
using System.Collections.Generic;
using st.net.NetBase;

#region 装备基类相关类
/// <summary>
/// Holds one item or equipment instance for the client. Per-instance values such as level, star,
/// count and bonus lines come from equipmentData. Static values such as name, quality, slot and
/// prices come from the lazily loaded config row.
/// </summary>
public class EquipmentInfo
{
    /// <summary>
    /// Every constructor creates its own EquipmentServerData, so no two instances share this
    /// record. InheritOther changes its star and Lev only for the duration of one call and then
    /// puts them back.
    /// </summary>
    private EquipmentServerData equipmentData;
    /// <summary>
    /// Cache for the config row. It stays null until the EquipmentRef property first finds a row
    /// for equipmentData.etype.
    /// </summary>
    private EquipmentRef equipmentRef;
    //属性拆分
    protected EquipmentBelongTo equipmentBelongTo;

    /// <summary>
    /// Only the first four constructors fill this in, as config gs plus level. For example, a row
    /// gs of 120 at level 3 gives 123. The item_des and copy constructors leave it at 0.
    /// </summary>
    protected int gs;

    // 详细的数据属于服务器发送，初次创建数据的时候应赋值服务器数据
    protected bool isGotSeverdata;

	//是否显示为替限装备
	protected bool isChangeMount;
	
    /// <summary>
    /// This is the only id-based constructor that allows a missing config row. When the lookup
    /// fails, gs becomes just the strengthen level.
    /// </summary>
    public EquipmentInfo(int _eid, EquipmentBelongTo _belongTo, int _strengthenLv = 0)
    {
        equipmentData = new EquipmentServerData();
        equipmentData.etype = _eid;
        equipmentData.Lev = _strengthenLv;
        this.equipmentBelongTo = _belongTo;
        
        // Reads EquipmentRef twice. A failed lookup is not cached, so the second read repeats the
        // ConfigMng query.
        gs = (EquipmentRef == null ? 0 : EquipmentRef.gs) + equipmentData.Lev;
    }

    /// <summary>
    /// Unlike the first constructor, this one reads EquipmentRef.gs without a null check. It
    /// therefore expects a config row to exist for _eid.
    /// </summary>
    public EquipmentInfo(int _eid, int _num, EquipmentBelongTo _belongTo, int _strengthenLv = 0)
    {
        equipmentData = new EquipmentServerData();
        equipmentData.etype = _eid;
        equipmentData.num = _num;
        equipmentData.Lev = _strengthenLv;
        this.equipmentBelongTo = _belongTo;

        gs = EquipmentRef.gs + equipmentData.Lev;
    }

    /// <summary>
    /// Sets the server instance id (eid), which InstanceID returns and inventory checks such as
    /// IsArm require to be nonzero. Lev is not set here, so gs adds whatever level a new
    /// EquipmentServerData starts with.
    /// </summary>
    public EquipmentInfo(int _eid, int _instanceID, int _num, EquipmentBelongTo _belongTo)
    {
        equipmentData = new EquipmentServerData();
        equipmentData.etype = _eid;
        equipmentData.num = _num;
        this.equipmentBelongTo = _belongTo;
        equipmentData.eid = _instanceID;

        gs = EquipmentRef.gs + equipmentData.Lev;
    }

    /// <summary>
    /// This is the only constructor that sets isGray. Like the two before it, it expects a config
    /// row for _eid.
    /// </summary>
    public EquipmentInfo(int _eid, int _num, bool _isGray, EquipmentBelongTo _belongTo, int _lv = 0)
    {
        equipmentData = new EquipmentServerData();
        equipmentData.etype = _eid;
        equipmentData.num = _num;
        equipmentData.Lev = _lv;
        this.equipmentBelongTo = _belongTo;
        isGray = _isGray;
        gs = EquipmentRef.gs + equipmentData.Lev;
    }

    //! define init
    public EquipmentInfo(item_des _info, bool _isGotSeverdata = false)
    {
        // Copies every server field from _info. Ownership is then derived from the server position
        // instead of being passed in.
        equipmentData = new EquipmentServerData(_info);
        isGotSeverdata = _isGotSeverdata;

        // The position ranges are inclusive. For example, 5000 and 8000 both give MountPiece,
        // 10000 and above give EQUIP, and anything else, including 8001–9999, gives BACKPACK.
        if (_info.pos >= 5000u && _info.pos <= 8000u)
        {
            equipmentBelongTo = EquipmentBelongTo.MountPiece;
        }
        else if (_info.pos >= 10000u)
        {
            equipmentBelongTo = EquipmentBelongTo.EQUIP;
        }
        else
        {
            equipmentBelongTo = EquipmentBelongTo.BACKPACK;
        }
    }

	//! define init
	public EquipmentInfo(item_des _info, EquipmentBelongTo _belongTo)
	{
		// Takes ownership explicitly instead of deriving it from _info.pos. isGotSeverdata stays
		// false and gs is not computed.
		equipmentData = new EquipmentServerData(_info);
		equipmentBelongTo = _belongTo;
	}

    /// <summary>
    /// Copies only the type, level and star from info. Instance id, count and server bonus lines
    /// are not carried over, so EquipSlotGs on the preview counts only the config gs.
    /// </summary>
    public EquipmentInfo(EquipmentInfo info)
    {
        equipmentData = new EquipmentServerData();
        equipmentData.etype = info.EID;//现在这么处理
        // Builds a preview of the same item one level up, with its stars; bonus lines and count
        // stay at their defaults.
        equipmentData.Lev = info.LV + 1;//现在这么处理
        equipmentData.star = info.Star;
        // Uses the protected setter rather than SetBelongTo, so OnPropertyUpdate is not raised
        // during construction.
        BelongTo = EquipmentBelongTo.PREVIEW;//强制预览属性
    }

    //------配置相关信息-------
    protected EquipmentRef EquipmentRef
    {
        // Lazy load keyed by equipmentData.etype. A null result is not cached, so an unknown id is
        // looked up again on every access. The getters that check for null rely on this returning
        // null rather than throwing.
        get
        {
            if (equipmentRef != null)
            {
                return equipmentRef;
            }

            equipmentRef = ConfigMng.Instance.GetEquipmentRef(equipmentData.etype);
            return equipmentRef;
        }
    }

    public bool IsCanTip
    {
        get
        {
            // Reads through EquipmentRef, which loads the config row on first use.
            return EquipmentRef.prompt;
        }
    }

    /// <summary>
    /// True only when the item_des constructor was called with _isGotSeverdata set to true. Every
    /// other constructor leaves it false.
    /// </summary>
    public bool IsGotSeverdata
    {
        get
        {
            return isGotSeverdata;
        }
    }

	//是否正在穿戴
	public bool IsChangeMount
	{
		// A plain flag with no change event, unlike IsLocked and SetBelongTo.
		get
		{
			return isChangeMount;
		}
		set
		{
			isChangeMount = value;
		}
	}
	

	// 训练条属性列表
	protected List<int> trainProperty =new List<int>();
	/// <summary>
	/// Returns the live list, not a copy. A later RefreshTrainProperty clears and refills the same
	/// list that callers already hold.
	/// </summary>
	public List<int> TrainProperty
	{
		get
		{
			return trainProperty;
		}
	}

	// 训练条条消耗类型
    protected int trainCostType;
	public int TrainCostType
	{
		get
		{
			return trainCostType;
		}
	}
	// 训练条条消耗
    protected int trainCost;
	public int TrainCost
	{
		get
		{
			return trainCost;
		}
	}

	/// <summary>
	/// Replaces the whole training result. Zero entries are dropped, so [101, 0, 205] becomes [101,
	/// 205]. The cost fields are overwritten even when the list is empty.
	/// </summary>
	public void RefreshTrainProperty(List<uint> _trainProperty, uint _costType, uint _cost)
	{
		trainProperty.Clear();
		for (int i = 0, count = _trainProperty.Count; i < count; i++)
		{
			if (_trainProperty[i] != 0)
			{
				// The uint-to-int cast runs unchecked, which is why EquipSlotTrainGs counts only
				// positive entries.
				trainProperty.Add((int)_trainProperty[i]);
			}

		}
        trainCostType = (int)_costType;
        trainCost = (int)_cost;
	}
    //------属性修改-------
    private bool isLocked = false;// 禁止修改其他属性，和读服务器数据
    /// <summary>
    /// A single public delegate field, so any caller can replace existing handlers by assigning to
    /// it. It is raised only by SetBelongTo and the IsLocked setter.
    /// </summary>
    public Action OnPropertyUpdate;

    /// <summary>
    /// Does nothing when the owner is unchanged, so handlers fire only on a real transition.
    /// </summary>
    public void SetBelongTo(EquipmentBelongTo _belongTo)
    {
        if (BelongTo != _belongTo)
        {
            BelongTo = _belongTo;
            if(OnPropertyUpdate != null)
            {
                OnPropertyUpdate();
            }
        }
    }

    //------属性获取接口-------
    public int InstanceID { get { return equipmentData.eid; } }
    /// <summary>
    /// The config id (etype), which keys the EquipmentRef lookup. It is distinct from InstanceID
    /// (eid).
    /// </summary>
    public int EID { get { return equipmentData.etype; } }
    public int Postion { get { return equipmentData.epos; } }
    public int LV { get { return equipmentData.Lev; } }
    

    //属性值,升级前
    public int ValueBefare
    {
        // Computes ceil(initial grow × (1 + star propRate) + level addAttr × attribute weight),
        // using the first attribute pair, the ImproveRef for LV and the StarLevelRef for Star. For
        // example, grow 100, propRate 0.2, addAttr 10 and weight 1.25 give 120 + 12.5, which
        // rounds up to 133. It returns 0 if either row is missing.
        get
        {
            // AttributePairList[0] is read before any row check, so the config row and a non-empty
            // attribute list are required.
            int _initialGrow = AttributePairList[0].value;//初始成长
            ImproveRef _improveRef = ConfigMng.Instance.GetImproveRef(LV);//属性配置表
            StarLevelRef _starLevelRef = ConfigMng.Instance.GetStarLevelRef(Star);
            int _value = 0;
            if (_improveRef != null && _starLevelRef != null)
            {
                AttributeTypeRef _attributeTypeRef = ConfigMng.Instance.GetAttributeTypeRef(AttributePairList[0].tag);
                _value = UnityEngine.Mathf.CeilToInt(_initialGrow * (1f + _starLevelRef.propRate) + _improveRef.addAttr * _attributeTypeRef.weight);
            }
            //表当前级数据，加固定属性，填装备界面
            return _value;
        }
    }
    //属性值，升级后
    public int ValueAfter
    {
        // Uses the same formula as ValueBefare, but with the next level's ImproveRef while LV is
        // below MaxPowerLvValue. At max level it uses the current row, so both values come out
        // equal.
        get
        {
            int _value = 0;
            int _initialGrow = AttributePairList[0].value;//初始成长
            ImproveRef _improveRef = null;//属性配置表,后一级数据
            if (LV < MaxPowerLvValue)
            {
                _improveRef = ConfigMng.Instance.GetImproveRef(LV + 1);
            }
            else
            {
                _improveRef = ConfigMng.Instance.GetImproveRef(LV);
            }

            StarLevelRef _starLevelRef = ConfigMng.Instance.GetStarLevelRef(Star);
            if (_improveRef != null && _starLevelRef != null)
            {
                AttributeTypeRef _attributeTypeRef = ConfigMng.Instance.GetAttributeTypeRef(AttributePairList[0].tag);
                _value = UnityEngine.Mathf.CeilToInt(_initialGrow * (1f + _starLevelRef.propRate) + _improveRef.addAttr * _attributeTypeRef.weight);
            }
            //表当前级数据，加固定属性，填装备界面
            return _value;
        }
    }

    public int Star
    {
        get
        {
            return equipmentData.star;
        }
    }
    public string StarPic
    {
        get
        {
            // Groups stars in bands of ten: 1–10 map to case 0, 11–20 to case 1, up to 41–50 for
            // case 4. Star 0 also lands in case 0, because integer division truncates toward zero
            // (-1 / 10 is 0). Star 51 and above fall to the default.
            switch ((Star - 1) / 10)
            {
                case 0:
                    return "Pic_ui_0125";
                case 1:
                    return "Pic_ui_0126";
                case 2:
                    return "Pic_ui_0127";
                case 3:
                    return "Pic_ui_0129";
                case 4:
                    return "Pic_ui_0128";
                default:
                    return "Pic_ui_0289";
            }
        }
    }
    
    public float WeaponScale
    {
        // Falls back to a scale of 1 when the config row is missing.
        get { return EquipmentRef == null ? 1: EquipmentRef.weaponScale; }
    }

    /// <summary>
    /// A nonzero server bonus line takes priority. Otherwise the first config attrType is used if
    /// the list has at least one entry, and 0 means no line.
    /// </summary>
    public int EquOne
    {
        get
        {
            if (equipmentData.equOne != 0)
            {
                return equipmentData.equOne;
            }
            else
            {
                if (EquipmentRef != null && EquipmentRef.attrType.Count >= 1)
                {
                    return EquipmentRef.attrType[0];
                }
            }
			return 0;
        }
    }

    /// <summary>
    /// Same fallback as EquOne, using the second server slot or attrType[1]. The config list needs
    /// at least two entries.
    /// </summary>
    public int EquTwo
    {
        get
        {
            if (equipmentData.equTwo != 0)
            {
                return equipmentData.equTwo;
            }
            else
            {
                if (EquipmentRef != null && EquipmentRef.attrType.Count >= 2)
                {
                    return EquipmentRef.attrType[1];
                }
            }
            return 0;
        }
    }

    /// <summary>
    /// Same fallback using the third slot. It needs three config entries before attrType[2] is
    /// read.
    /// </summary>
    public int EquThree
    {
        get
        {
            if (equipmentData.equThree != 0)
            {
                return equipmentData.equThree;
            }
            else
            {
                if (EquipmentRef != null && EquipmentRef.attrType.Count >= 3)
                {
                    return EquipmentRef.attrType[2];
                }
            }
            return 0;
        }
    }

    /// <summary>
    /// Same fallback using the fourth slot. It needs four config entries before attrType[3] is
    /// read.
    /// </summary>
    public int EquFour
    {
        get
        {
            if (equipmentData.equFour != 0)
            {
                return equipmentData.equFour;
            }
            else
            {
                if (EquipmentRef != null && EquipmentRef.attrType.Count >= 4)
                {
                    return EquipmentRef.attrType[3];
                }
            }
            return 0;
        }
    }

    public int BreakState
    {
        // Server-side break flag. IsInBreak treats 0 as not yet broken at the current break level.
        get { return equipmentData.breakState; }
    }

    public EquipmentFamily Family
    {
        // Casts the config's family number to EquipmentFamily, giving UNKNOWN when no row exists.
        get { return EquipmentRef == null ? EquipmentFamily.UNKNOWN : (EquipmentFamily)EquipmentRef.family; }
    }

    public List<BoneEffectRef> BoneEffectList
    {
        get { return EquipmentRef == null ? new List<BoneEffectRef>() : EquipmentRef.boneEffectList; }
    }

    public string FamilyName
    {
        // Each family maps to a fixed text-config id. NORMAL and SYNTHESIS share one entry. A
        // missing text row or an unmapped family yields an empty string.
        get
        {
            switch (Family)
            {
                case EquipmentFamily.WEAPON:
					TextReplaceConfigRef ten = ConfigMng.Instance.GetTextReplaceConfigRef (42);
					if (ten != null) 
					{
						return ten.textReplace;
					}
					return string.Empty;
                case EquipmentFamily.ARMOR: 
					TextReplaceConfigRef elf = ConfigMng.Instance.GetTextReplaceConfigRef (43);
					if (elf != null) 
					{
						return elf.textReplace;
					}
					return string.Empty;
                case EquipmentFamily.JEWELRY: 
					TextReplaceConfigRef twe = ConfigMng.Instance.GetTextReplaceConfigRef (44);
					if (twe != null) 
					{
						return twe.textReplace;
					}
					return string.Empty;
                case EquipmentFamily.COSMETIC: 
					TextReplaceConfigRef thir = ConfigMng.Instance.GetTextReplaceConfigRef (45);
					if (thir != null) 
					{
						return thir.textReplace;
					}
					return string.Empty;
                case EquipmentFamily.PET: 
					TextReplaceConfigRef fou = ConfigMng.Instance.GetTextReplaceConfigRef (46);
					if (fou != null) 
					{
						return fou.textReplace;
					}
					return string.Empty;
                case EquipmentFamily.POTION: 
					TextReplaceConfigRef six = ConfigMng.Instance.GetTextReplaceConfigRef (47);
					if (six != null) 
					{
						return six.textReplace;
					}
					return string.Empty;
                case EquipmentFamily.MATERIAL: 
					TextReplaceConfigRef se = ConfigMng.Instance.GetTextReplaceConfigRef (48);
					if (se != null) 
					{
						return se.textReplace;
					}
					return string.Empty;
                case EquipmentFamily.TASK: 
					TextReplaceConfigRef eig = ConfigMng.Instance.GetTextReplaceConfigRef (49);
					if (eig != null) 
					{
						return eig.textReplace;
					}
					return string.Empty;
                case EquipmentFamily.GEM: 
					TextReplaceConfigRef peng = ConfigMng.Instance.GetTextReplaceConfigRef (50);
					if (peng != null) 
					{
						return peng.textReplace;
					}
					return string.Empty;
                case EquipmentFamily.MOUNT: 
					TextReplaceConfigRef eleg = ConfigMng.Instance.GetTextReplaceConfigRef (51);
					if (eleg != null) 
					{
						return eleg.textReplace;
					}
					return string.Empty;
                case EquipmentFamily.NORMAL:
                case EquipmentFamily.SYNTHESIS:
					TextReplaceConfigRef ein = ConfigMng.Instance.GetTextReplaceConfigRef (52);
					if (ein != null) 
					{
						return ein.textReplace;
					}
					return string.Empty;
                case EquipmentFamily.CONSUMABLES: 
					TextReplaceConfigRef wen = ConfigMng.Instance.GetTextReplaceConfigRef (53);
					if (wen != null) 
					{
						return wen.textReplace;
					}
					return string.Empty;
                case EquipmentFamily.ENTOURAGE: 
					TextReplaceConfigRef tho = ConfigMng.Instance.GetTextReplaceConfigRef (54);
					if (tho != null) 
					{
						return tho.textReplace;
					}
					return string.Empty;
                default:
                    return string.Empty;
            }
        }
    }

    public EquipSlot Slot
    {
        // The raw config slot cast to EquipSlot, or none when no row exists. Several ownership
        // checks below skip none and count.
        get { return EquipmentRef == null ? EquipSlot.none : (EquipSlot)EquipmentRef.slot; }
    }
    public ShowType ShowType
    {
        get { return EquipmentRef == null ? ShowType.NO : (ShowType)EquipmentRef.showType; }
    }

    public float PreviewScale
    {
        get { return EquipmentRef == null ? 1f : EquipmentRef.previewScale; }
    }

    public int PropLv
    {
        // The fallback here is 1, not 0, when the config row is missing.
        get { return EquipmentRef == null ? 1 : EquipmentRef.propLv; }
    }

    //属性暂时不做区分
    public bool IsLowProfBelong
    {
        // Currently returns true for every item.
        get
        {
            return true;
        }
    }

    public int MaxPowerLvValue
    {
        // No null guard, so CanStreng, IsInBreak and everything built on them need the config row.
        get { return EquipmentRef.maxPowerLv; }
    }

    public UnityEngine.Vector3 PreviewPosition
    {
        get {
            // Without a config row the preview sits at the origin.
            if (EquipmentRef != null)
            {
                return EquipmentRef.previewPositon;
            }
            return UnityEngine.Vector3.zero;
        }
    }

    public UnityEngine.Vector3 PreviewRotation
    {
        get {
            if (EquipmentRef != null)
            {
                return EquipmentRef.previewRotation;
            }
            return UnityEngine.Vector3.zero;
        }
    }

    public string FightWeaponPointName
    {
        // Attach-point name for the combat stance. The next property gives the non-combat one.
        // Both are empty without config.
        get { return EquipmentRef == null ? string.Empty : EquipmentRef.bPoint; }
    }

    public string UnFightWeaponPointName
    {
        get { return EquipmentRef == null ? string.Empty : EquipmentRef.rPoint; }
    }

    //是否已经通知第一次拥有的数据
    public bool isNew { get { return false; } set { } }
    //属性，客户端用的真正ModelID
    public int ServerResID
    {
        get
        {
            // Model id from config, or 0 when no row exists.
            return EquipmentRef == null? 0:EquipmentRef.serverResId;
        }
    }

    //基本战斗力
    public int BaseGS
    {
        // Reads the config row without a null check.
        get { return EquipmentRef.gs; }
    }

    //装备槽战斗力（基础战斗力+属性战斗力）
    public int EquipSlotGs
    {
        // Sums the config gs and the RandPropRef gs of every nonzero server bonus line. For
        // example, base 200 plus lines worth 30 and 45 gives 275. Level, star and the config
        // attrType fallbacks that EquOne–EquFour return are not included.
        get
        {
            int gs = 0;
            gs += EquipmentRef.gs;
            if (equipmentData.equOne != 0)
            {
                gs += ConfigMng.Instance.GetRandPropRef(equipmentData.equOne).gs;
            }

            if (equipmentData.equTwo != 0)
            {
                gs += ConfigMng.Instance.GetRandPropRef(equipmentData.equTwo).gs;
            }

            if (equipmentData.equThree != 0)
            {
                gs += ConfigMng.Instance.GetRandPropRef(equipmentData.equThree).gs;
            }

            if (equipmentData.equFour != 0)
            {
                gs += ConfigMng.Instance.GetRandPropRef(equipmentData.equFour).gs;
            }

            return gs;
        }
    }

	// 装备训练后战斗力（基础战斗力+属性战斗力+训练出来的属性）
	public int EquipSlotTrainGs
	{
		// Like EquipSlotGs, but the bonus part comes from the trained list instead of the server
		// lines. For example, base 200 plus trained entries worth 40 and 25 gives 265.
		// Non-positive entries are skipped.
		get
		{
			int gs = EquipmentRef.gs;
			for (int i=0, count = TrainProperty.Count; i<count; i++)
			{
				if(TrainProperty[i] > 0)
				{
					gs += ConfigMng.Instance.GetRandPropRef(TrainProperty[i]).gs;
				}
			}
			return gs;
		}
	}

    /// <summary>
    /// Temporarily gives this item other's star and level and reads EquipSlotGs. It then restores
    /// both fields, so the object ends unchanged whatever the result.
    /// </summary>
    public int InheritOther(EquipmentInfo other)
    {
        int oldStar = equipmentData.star;
        int oldLV = equipmentData.Lev;
        equipmentData.star = other.Star;
        equipmentData.Lev = other.LV;

        int result = EquipSlotGs;
        
        equipmentData.star = oldStar;
        equipmentData.Lev = oldLV;

        return result;
    }
    public string ModelName
    {
        // Returns the string "0" rather than an empty string without config. HasModel treats both
        // as no model.
        get { return EquipmentRef == null ? "0" : EquipmentRef.equip_model.ToLower(); }
    }
    public string ShortUrl
    {
        // Builds the lowercased model path under the "Item/" folder through AssetMng. It has no
        // null guard on the config row.
        get { return AssetMng.GetPathWithExtension("Item/" + EquipmentRef.equip_model.ToLower(), AssetPathType.PersistentDataPath); }
    }
    //是否需要设置武器
    public bool WillChangeRender
    {
        // Returns true only for items whose config slot is set and numerically below 13.
        // Everything else, including a missing row, returns false.
        get
        {
            if (EquipmentRef == null)
            {
                return false;
            }

            //主角装备栏位获取
            if (EquipmentRef.slot == EquipSlot.none || (int)EquipmentRef.slot >= 13)
            {
                return false;
            }
            return true;
        }
    }
    public int OldSort
    {
        // Reads the config row without a null check.
        get { return EquipmentRef.oldSort; }
    }

    public string IconName
    {
        get { return (EquipmentRef == null ? string.Empty : EquipmentRef.item_res); }
    }
    public string ImageMap
    {
        get { return EquipmentRef == null ? string.Empty : EquipmentRef.projection; }
    }
    public string ItemName
    {
        get { return EquipmentRef.name; }
    }
    //自身
    public int StackMaxCount
    {
        // Returns 0 when no config row exists, which gives a stack limit of zero.
        get { return (EquipmentRef == null ? 0 : EquipmentRef.max); }
    }
    public int StackCurCount
    {     
        get
        {
            // The server count. The id-only constructor and the copy constructor never set it.
            return equipmentData.num;
        }
    }

    public EquipmentBelongTo BelongTo
    {
        // The setter is protected. Outside code changes ownership through SetBelongTo so that
        // OnPropertyUpdate fires.
        get { return equipmentBelongTo; }
        protected set { equipmentBelongTo = value; }
    }

    /// <summary>
    /// Asks the inventory only for items that have a real slot (not none or count) and a nonzero
    /// instance id. Everything else is false.
    /// </summary>
    public bool BelongToMainPlayer
    {
        get
        {
            bool result = false;
            if (Slot != EquipSlot.none && Slot != EquipSlot.count && InstanceID != 0)
            {
                result = GameCenter.inventoryMng.IsInBag(InstanceID);
            }
            return result;
        }
    }

    /// <summary>
    /// Uses the same guard as BelongToMainPlayer, then asks the inventory whether this instance is
    /// worn in its slot.
    /// </summary>
    public bool IsArm
    {
        get
        {
            bool result = false;
            if (Slot != EquipSlot.none && Slot != EquipSlot.count && InstanceID != 0)
            {
                result = GameCenter.inventoryMng.IsArm(Slot, InstanceID);
            }
            return result;
        }
    }

    public bool IsEquip
    {
        get
        {
            // Covers only armor, weapon and jewelry. God costumes are reported separately by
            // IsGodEquip.
            return Family == EquipmentFamily.ARMOR || Family == EquipmentFamily.WEAPON || Family == EquipmentFamily.JEWELRY;
        }
    }

    public bool IsGodEquip
    {
        get
        {
            return Family == EquipmentFamily.GODCOSTUME;
        }
    }

    public int Quality
    {
        get { return EquipmentRef == null ? 0 : EquipmentRef.quality; }
    }

    public int Price
    {
        get { return EquipmentRef == null ? 0 : EquipmentRef.price; }
    }

	public int QuickBuy
	{
		get { return EquipmentRef == null ? 0 : EquipmentRef.quickBuy; }
	}

    public int TotalPrice
    {
        // Unit price times the current stack. For example, 15 × 4 gives 60. It is 0 without config
        // or when num is 0.
        get { return Price * StackCurCount; }
    }

    public GoodsRecycleType RecycleType
    {
        get { return EquipmentRef == null ? GoodsRecycleType.NONE : (GoodsRecycleType)EquipmentRef.recycleType; }
    }

    public int SynthesisItemID
    {
        get { return EquipmentRef == null ? 0 : EquipmentRef.openConsume; }
    }

    public bool CanSynthesis
    {
      // True whenever the config names a consume item. Without config the id is 0, so this is
      // false.
      get { return SynthesisItemID != 0; }
    }

    public int SynthesisNeedNumb
    {
        get { return EquipmentRef == null ? 0 : EquipmentRef.openConsumeNum; }
    }

    public int SuitID
    {
        get { return EquipmentRef == null ? 0 : EquipmentRef.suitId; }
    }

    public bool HasModel()
    {
        // Both an empty model name and "0" count as no model.
        if (EquipmentRef == null)
        {
            return false;
        }
        return EquipmentRef.equip_model != string.Empty && EquipmentRef.equip_model != "0";
    }
    
    public int DiamondPrice
    {
        get { return EquipmentRef == null ? 0 : EquipmentRef.diamonPrice; }
    }

    public int TrainingPrice
    {
        get { return EquipmentRef == null ? 0 : EquipmentRef.makeValue; }
    }

    /// <summary>
    /// Set only by the constructor that takes _isGray. It has no public setter.
    /// </summary>
    protected bool isGray = false;
    public bool IsGray
    {
        get
        {
            return isGray;
        }
    }
    //需要详细武器的情况
    protected bool needDetailed = false;
    public bool NeedDetailed
    {
        get
        {
            return needDetailed;
        }
        set
        {
            needDetailed = value;
        }
    }

    public UnityEngine.Color ItemColor
    {
        get
        {
            // Without config this gives white. The string form below falls back to a different
            // tag.
            if (EquipmentRef == null)
            {
                return UnityEngine.Color.white;
            }
            return GetQualityColor(EquipmentRef.quality);
        }
    }

    public string ItemStrColor
    {
        get
        {
            // Its no-config fallback differs from ItemColorStr's default, which is used for
            // unknown quality values.
            if (EquipmentRef == null)
            {
                return "[000000]";
            }
            return ItemColorStr(EquipmentRef.quality);
        }
    }

    public int AdditivePropNum
    {
        get
        {
            // Quality 1–5 map to 0–4, one less than the quality. Any other value, including 0 when
            // config is missing, gives 0.
            switch (Quality)
            {
                case 1:
                    return 0;
                case 2:
                    return 1;
                case 3:
                    return 2;
                case 4:
                    return 3;
                case 5:
                    return 4;
                default:
                    return 0;
            }
        }
    }

    public string QualityBox
    {
        get
        {
            if (EquipmentRef == null)
            {
                return string.Empty;
            }
            // Quality values outside 1–5 reuse the quality-1 box.
            switch (EquipmentRef.quality)
            {
                case 1:
                    return "Icon_Quality_White";
                case 2:
                    return "Icon_Quality_lv";
                case 3:
                    return "Icon_Quality_lan";
                case 4:
                    return "Icon_Quality_zi";
                case 5:
                    return "Icon_Quality_cheng";
                default:
                    return "Icon_Quality_White";
            }
        }
    }

    public string QualityName
    {
        get
        {
            if (EquipmentRef == null)
            {
                return string.Empty;
            }
            // Goes through GetQualityName, which expects the text rows to exist.
            return GetQualityName(EquipmentRef.quality);
        }
    }

    public int ShowEffect
    {
        get
        {
            // Config icon effect id, or 0 when no row exists.
            if (EquipmentRef == null)
            {
                return 0;
            }
            return EquipmentRef.iconEff;
        }
    }

    public bool IsBind
    {
        get
        {
            // Only a server value of exactly 1 counts as bound.
            return equipmentData.ebind == 1;
        }
    }

    public EquipmentBindType BindType
    {
        // Reads the config row without a null check.
        get { return (EquipmentBindType)EquipmentRef.bind; }
    }
    public int NeedProf
    {
        // Uses -1 rather than 0 when config is missing.
        get { return EquipmentRef == null ? -1 : EquipmentRef.req_prof; }
    }

    public int EquipLevel
    {
        get { return EquipmentRef == null ? 0 : EquipmentRef.req_lv; }
    }

    public int UseReqLevel
    {
        // Always 0.
        get { return 0; }
    }

    public string Description
    {
        get
        {
            if (EquipmentRef == null)
            {
                return string.Empty;
            }
            return EquipmentRef.des;
        }
    }

    public bool CanUseBatch
    {
        // True when the config's multi_open value is positive.
        get { return EquipmentRef == null ? false : EquipmentRef.multi_open > 0; }
    }

    public List<AttributePair> AttributePairList
    {
        // Returns null without config. ValueBefare and ValueAfter index this list directly.
        get { return EquipmentRef == null ? null : EquipmentRef.attributePairList; }
    }

    //额外属性条数，根据职业获得
    public int countExtraAttr
    {
        // Looks for digit characters in the profNum string, and the highest one found wins. For
        // example, "123" gives 3, "21" gives 2, and "" gives 0.
        get
        {
            if (EquipmentRef != null)
            {
                // This reads the backing field, so the EquipmentRef property call just above must
                // run first to load it.
                if (equipmentRef.profNum.IndexOf("3") != -1)
                {
                    return 3;
                }
                else if (equipmentRef.profNum.IndexOf("2") != -1)
                {
                    return 2;
                }
                else if (equipmentRef.profNum.IndexOf("1") != -1)
                {
                    return 1;
                }
            }
            return 0;
        }
    }

    public bool CanUse
    {
        // Usable when the config action is anything other than None.
        get { return EquipmentRef == null ? false : EquipmentRef.action != EquipActionType.None; }
    }

    public bool CanDiscard
    {
        // True when the config discard value is positive.
        get { return EquipmentRef == null ? false : EquipmentRef.discard > 0; }
    }
    //禁止修改其他属性
    public bool IsLocked
    {
        get
        {
            return isLocked;
        }
        // Raises OnPropertyUpdate only on an actual change. Setting the same value again is
        // silent.
        set
        {
            if (isLocked != value)
            {
                isLocked = value;
                if (OnPropertyUpdate != null)
                {
                    OnPropertyUpdate();
                }
            }
        }
    }

    public bool CanSell
    {
        // Reads the config row without a null check.
        get { return EquipmentRef.business != 0; }
    }

    public EquipActionType ActionType
    {
        get { return EquipmentRef == null ? EquipActionType.None : EquipmentRef.action; }
    }

    protected string doubleStr = string.Empty;
    public string DoubleStr
    {
        get
        {
            return doubleStr;
        }
    }

    public int ActionArg
    {
        // Uses -1 when config is missing.
        get { return EquipmentRef == null ? -1 : EquipmentRef.action_arg; }
    }

    public bool UseNoCondition
    {
        // Only the first condition entry is examined, and the loop returns on it. The result is
        // true if that entry is 0 or the list is empty, and later entries are never read.
        get
        {
            if (EquipmentRef == null)
            {
                return false;
            }
            foreach (int _c in EquipmentRef.conditionsItem)
            {
                return _c == 0 ? true : false;
            }
            return true;
        }
    }

    public OpenShow CurOpenShow
    {
        get { return EquipmentRef == null ? OpenShow.None : EquipmentRef.openShow; }
    }

    //装备等级是否能够提升
    public bool CanStreng
    {
        // Strictly below the config maximum, so at max level no strengthening cost, item or count
        // is reported.
        get { return LV < MaxPowerLvValue; }
    }

    //装备等级是否进阶
    public bool IsInBreak
    {
        get
        {
            // Needs an ImproveRef row for the current level.
            ImproveRef improveRef = ConfigMng.Instance.GetImproveRef(LV);
            int CurBreakLvl = improveRef.breakLvl;
            // For example, at LV 20 with a row breakLvl of 20 and BreakState 0, the next step is a
            // break rather than a normal level-up.
            return BreakState == 0 && LV == CurBreakLvl && CanStreng == true;
        }
    }

    public int StrengItemID
    {
        // A break step takes its item from the current level's row, while a normal step takes it
        // from the next level's row. At max level the result is 0.
        get
        {
            int itemID = 0;
            if (CanStreng)
            {
                if (IsInBreak)
                {
                    itemID = ConfigMng.Instance.GetImproveRef(LV).breakItemId;
                }
                else
                {
                    itemID = ConfigMng.Instance.GetImproveRef(LV + 1).needItemId;
                }
            }
            return itemID;
        }
    }

    public int StrengItemNumb
    {
        // Follows the same branching as StrengItemID, so the id and count always describe the same
        // step.
        get
        {
            int ItemNumb = 0;
            if (CanStreng)
            {
                if (IsInBreak)
                {
                    ItemNumb = ConfigMng.Instance.GetImproveRef(LV).breakItemNum;
                }
                else
                {
                    ItemNumb = ConfigMng.Instance.GetImproveRef(LV + 1).needItemNum;
                }
            }
            return ItemNumb;
        }
    }

    public int StrengCost
    {
        // A break step uses the current row's breakCoin. A normal step truncates the next row's
        // multy to int. At max level the cost is 0.
        get
        {
            int result = 0;
            if (CanStreng)
            {
                if (IsInBreak)
                {
                    result = ConfigMng.Instance.GetImproveRef(LV).breakCoin;
                }
                else
                {
                    result = (int)ConfigMng.Instance.GetImproveRef(LV + 1).multy;
                }
            }
            return result;
        }
    }

	//装备槽是否能够升级背包里的装备
    public bool IsCanChange
    {
        get
        {
            // Returns true if any inventory item for the same slot has a strictly higher
            // EquipSlotGs than this one. Equal scores do not count.
            List<EquipmentInfo> _list = GameCenter.inventoryMng.GetEquipListBySlot(Slot);
            for (int _i = 0,_imax = _list.Count; _i < _imax; _i++)
            {
                if (_list[_i].EquipSlotGs > this.EquipSlotGs)
                {
                    return true;
                }
            }
            return false;
        }
    }
    
    //强化需求物品是否够（强化，进阶）
    public bool IsSatisfyStreng
    {
        // All checks must pass: the item can be strengthened, the player has enough of the item,
        // gold covers the cost, and for a normal step the item level is below the player's level.
        // A break step skips that level cap.
        get
        {
            bool satisfyCanStreng = CanStreng;
            bool satisfyItemNumb = StrengItemNumb <= GameCenter.inventoryMng.GetNumberByType(StrengItemID);
            // Casts through long to ulong so the int cost can be compared with the gold count. For
            // example, a cost of 5000 against 4999 gold fails.
            bool satisfyCost = (ulong)(long)StrengCost <= GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount;
            bool satisfyNolay = IsInBreak || LV < GameCenter.mainPlayerMng.MainPlayerInfo.Level;//装备强化需求等级

            return CanStreng && satisfyCanStreng && satisfyItemNumb && satisfyCost && satisfyNolay;
        }
    }


    //提升星级
    public bool CanStarUp
    {
        // Parameter 128's val acts as an exclusive cap. For example, with a val of 10, star 9 can
        // still rise and star 10 cannot.
        get { return Star < ConfigMng.Instance.GetParaRef(128).val; }
    }

    public int StarUpNeedItem
    {
        // Weapons and other slots use different item fields from the next star's row. The result
        // is 0 once the cap is reached.
        get
        {
            int itemID = 0;
            if (CanStarUp)
            {
                if (Slot == EquipSlot.weapon)
                {
                    itemID = ConfigMng.Instance.GetStarLevelRef(Star + 1).weaponNeedItem;
                }
                else
                {
                    itemID = ConfigMng.Instance.GetStarLevelRef(Star + 1).otherNeedItem;
                }
            }
            return itemID;

        }
    }
    public int StarUpNeedNumb
    {
        // Both branches read the same needItemNum field from the next star's row.
        get
        {
            int needItemNumb = 0;
            if (CanStarUp)
            {
                if (Slot == EquipSlot.weapon)
                {
                    needItemNumb = ConfigMng.Instance.GetStarLevelRef(Star + 1).needItemNum;
                }
                else
                {
                    needItemNumb = ConfigMng.Instance.GetStarLevelRef(Star + 1).needItemNum;
                }
            }
            return needItemNumb;
        }
    }

    public int StarUpCost
    {
        // The coin cost comes from the next star's row, and is 0 at the cap.
        get
        {
            int result = 0;
            if (CanStarUp)
            {
                result = ConfigMng.Instance.GetStarLevelRef(Star + 1).needCoin;
            }
            return result;
        }
    }

    public bool IsSatisfyStarUp
    {
        get
        {
            // Mirrors IsSatisfyStreng without a level requirement: below the cap, with enough
            // items and enough gold.
            return CanStarUp && StarUpNeedNumb <= GameCenter.inventoryMng.GetNumberByType(StarUpNeedItem) && (ulong)(long)StarUpCost <= GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount;
        }
    }

    //镶嵌界面的箭头 （是否可以提升）
    public bool IsInlayCanUpdate
    {
        get
        {
            bool result = false;

            // The result depends only on whether any gem for this slot can be unlocked or
            // upgraded.
            result = IsHaveDiamondUpMaterial;

            return result;
        }
    }

    protected bool IsHaveDiamondUpMaterial
    {
        get
        {
            // The slot's numeric value selects the diamond list. A null list, or entries missing
            // from the gem dictionary, count as nothing to upgrade.
            List<DiamondRef> diamondRefList = ConfigMng.Instance.GetLevDiamondList((int)Slot);
            GemInfo info = null;
            if (diamondRefList != null)
            {
                for (int i = 0; i < diamondRefList.Count; i++)
                {
                    if (diamondRefList[i] != null )
                    {
                        if (GameCenter.gemMng.GemDictionary.ContainsKey(diamondRefList[i].id))
                        {
                            info = GameCenter.gemMng.GemDictionary[diamondRefList[i].id];
                            if (info.IsCanUnLock || info.IsCanUpgrade)
                            {
                                return true;
                            }
                        }
                    }

                }
            }
            return false;
        }
    }

    //可用途径 ("-1"值为不显示，"0"值为客户端处理）
    public List<int> SourceList
    {
        // Null without config. Per the comment above, entries of -1 and 0 are special.
        get { return EquipmentRef == null ? null : EquipmentRef.sourceList; }
    }

    //同一使用限制
    public int UseLimitGroup
    {
        // Returns 0 when no config row exists.
        get { return EquipmentRef == null ? 0 : EquipmentRef.useLimitGroup; }
    }
    //需要计时
    public bool IsNeedCountTime
    {
        // Timing applies only when the config useTimeCount is positive.
        get { return EquipmentRef == null ? false : (EquipmentRef.useTimeCount > 0); }
    }

    public uint CountTime
    {
        get
        {
            // For a timed item this returns (useTimeCount − now) plus the server countTime. For
            // example, 1000 − 400 + 50 gives 650. Untimed items and missing config give 0.
            if (EquipmentRef != null)
            {
                uint time = 0;
                if (equipmentRef.useTimeCount > 0)
                {
                    time = (uint)(equipmentRef.useTimeCount - TimeStamp.TimeNowToInt()) + equipmentData.countTime;
                }
                return (equipmentRef.useTimeCount > 0) ? time : 0;
            }
            return 0;
        }
    }

    //对比结果（ beter，lower） ------对比结果
    public bool IsBetter(EquipmentInfo _info)
    {
        // A null argument, or an item the main player's class cannot use, gives false. Otherwise
        // this item must have a strictly higher EquipSlotGs.
        if (_info == null)
            return false;
        //判断职业是否相同
        bool _isProfEqual = InventoryUtility.CheckClass(this, GameCenter.mainPlayerMng.MainPlayerInfo.Prof);
        if (_isProfEqual == true)
        {
            return (EquipSlotGs > _info.EquipSlotGs);
        }
        return false;
    }

    //--------背包装备一键替换
    public bool OnceKeyReplaceIsBetter(EquipmentInfo _info)
    {
        // Uses the same logic as IsBetter, covering the same class check and strict comparison.
        if (_info == null)
            return false;
        //判断职业是否相同
        bool _isProfEqual = InventoryUtility.CheckClass(this, GameCenter.mainPlayerMng.MainPlayerInfo.Prof);
        if (_isProfEqual == true)
        {
            return (EquipSlotGs > _info.EquipSlotGs);
        }
        return false;
    }
    public bool IsLower(EquipmentInfo _info)
    {
        // The mirror of IsBetter: strictly lower EquipSlotGs, and false on null or a class
        // mismatch.
        if (_info == null)
            return false;
        //判断职业是否相同
        bool _isProfEqual = InventoryUtility.CheckClass(this, GameCenter.mainPlayerMng.MainPlayerInfo.Prof);
        if (_isProfEqual == true)
        {
            return (EquipSlotGs < _info.EquipSlotGs);
        }
        return false;
    }

    public bool IsBetterSlot
    {
        // Returns false for slotless items, true when nothing is worn in the slot, and otherwise
        // compares EquipSlotGs with the worn item.
        get
        {
            if (Slot == EquipSlot.none)
            {
                return false;
            }

            EquipmentInfo equip = GameCenter.inventoryMng.GetEquipBySlot(Slot);
            if (equip == null)
            {
                return true;
            }
            else
            {
                return EquipSlotGs > equip.EquipSlotGs;
            }
        }
    }

	/// <summary>
	/// Compares this item's trained score with the worn item's EquipSlotGs. An empty slot counts as
	/// better.
	/// </summary>
	public bool IsBetterTrainSlot
	{
		get
		{
			if (Slot == EquipSlot.none)
			{
				return false;
			}
			EquipmentInfo equip = GameCenter.inventoryMng.GetEquipBySlot(Slot);
			if (equip == null)
			{
				return true;
			}
			else
			{
				return EquipSlotTrainGs > equip.EquipSlotGs;
			}
		}
	}


    /// <summary>
    /// Returns a bracketed colour tag string for each quality. Qualities 6 and 7 share a tag, and
    /// unknown values reuse the quality-1 tag.
    /// </summary>
    public static string ItemColorStr(int _quality)
    {
        switch (_quality)
        {
            case 1:
                return "[FFFFFF]";
            case 2:
                 return "[A4E66F]";
            case 3:
                return "[76CBF3]";
            case 4:
                return "[C776F3]";
            case 5:
                return "[ff7800]";
            case 6:
                return "[ff0000]";
            case 7:
                return "[ff0000]";
            default:
                return "[FFFFFF]";
        }
    }

    /// <summary>
    /// Returns the Color counterpart of ItemColorStr for the same quality numbers, with white as
    /// the default.
    /// </summary>
    public static UnityEngine.Color GetQualityColor(int _quality)
    {
        switch (_quality)
        {
            case 1:
                return UnityEngine.Color.white;
            case 2:
                return new UnityEngine.Color(0.6431373f, 0.9019608f, 0.43529412f);
            case 3:
                return new UnityEngine.Color(0.4627451f, 0.79607844f, 0.9529412f);
            case 4:
                return new UnityEngine.Color(0.78039217f, 0.4627451f, 0.9529412f);
            case 5:
                return new UnityEngine.Color(1f, 0.47058824f, 0f);
            case 6:
                return new UnityEngine.Color(1f, 0f, 0f);
            case 7:
                return new UnityEngine.Color(1f, 0f, 0f);
            default:
                return UnityEngine.Color.white;
        }
    }

    /// <summary>
    /// A coloured "????" line with a closing tag and a trailing newline.
    /// </summary>
    public static string UnknownProp()
    {
        return "[0099FF]" + "????" + "[-]" + "\n";
    }

    /// <summary>
    /// Uses the same ten-star banding as StarPic. Stars above 50 and negative values give red.
    /// </summary>
    public static UnityEngine.Color GetStarColor(int _star)
    {
        switch ((_star - 1) / 10)
        {
            case 0:
                return UnityEngine.Color.white;
            case 1:
                return new UnityEngine.Color(0.7647059f, 1f, 0.22745098f);
            case 2:
                return new UnityEngine.Color(0.078431375f, 0.88235295f, 1f);
            case 3:
                return new UnityEngine.Color(0.7764706f, 0.3647059f, 1f);
            case 4:
                return new UnityEngine.Color(1f, 0.5882353f, 0.05490196f);
            default:
                return UnityEngine.Color.red;
        }
    }

    /// <summary>
    /// A static form of StarPic for a star value passed in directly.
    /// </summary>
    public static string GetStarPic(int _star)
    {
        switch ((_star - 1) / 10)
        {
            case 0:
                return "Pic_ui_0125";
            case 1:
               return "Pic_ui_0126";
            case 2:
                return "Pic_ui_0127";
            case 3:
               return "Pic_ui_0129";
            case 4:
               return "Pic_ui_0128";
            default:
               return "Pic_ui_0289";
        }
    }

    /// <summary>
    /// Reads textReplace without a null check, so rows 171–177 must exist. Other quality values
    /// return an empty string.
    /// </summary>
    public static string GetQualityName(int _quality)
    {
        switch (_quality)
        {
            case 1:
                return ConfigMng.Instance.GetTextReplaceConfigRef(171).textReplace;
            case 2:
                return ConfigMng.Instance.GetTextReplaceConfigRef(172).textReplace;
            case 3:
                return ConfigMng.Instance.GetTextReplaceConfigRef(173).textReplace;
            case 4:
                return ConfigMng.Instance.GetTextReplaceConfigRef(174).textReplace;
            case 5:
                return ConfigMng.Instance.GetTextReplaceConfigRef(175).textReplace;
            case 6:
                return ConfigMng.Instance.GetTextReplaceConfigRef(176).textReplace;
            case 7:
                return ConfigMng.Instance.GetTextReplaceConfigRef(177).textReplace;
        }
        return string.Empty;
    }
    //神装备格位icon
    public string GetGodEquipmentSlot()
    {
        // Each god slot maps to a fixed icon table id, and any other slot returns an empty string.
        // The icon row is read without a null check.
        switch (Slot)
        {
            case EquipSlot.godgloves:
                return ConfigMng.Instance.GetGodInstalledIconRefTable(21).name;
            case EquipSlot.godhelmet:
                return ConfigMng.Instance.GetGodInstalledIconRefTable(22).name;
            case EquipSlot.godpauldrons:
                return ConfigMng.Instance.GetGodInstalledIconRefTable(23).name;
            case EquipSlot.godarmor:
                return ConfigMng.Instance.GetGodInstalledIconRefTable(24).name;
            case EquipSlot.godlegarmor:
                return ConfigMng.Instance.GetGodInstalledIconRefTable(25).name;
            case EquipSlot.godboots:
                return ConfigMng.Instance.GetGodInstalledIconRefTable(26).name;
            case EquipSlot.godbelt:
                return ConfigMng.Instance.GetGodInstalledIconRefTable(27).name;
            case EquipSlot.godarms:
                return ConfigMng.Instance.GetGodInstalledIconRefTable(28).name;
            case EquipSlot.godbracelet:
                return ConfigMng.Instance.GetGodInstalledIconRefTable(29).name;
            case EquipSlot.godnecklace:
                return ConfigMng.Instance.GetGodInstalledIconRefTable(30).name;
            case EquipSlot.godaccessories:
                return ConfigMng.Instance.GetGodInstalledIconRefTable(31).name;
            case EquipSlot.goddeputy:
                return ConfigMng.Instance.GetGodInstalledIconRefTable(32).name;
        }
        return string.Empty;
    }
}
#endregion
