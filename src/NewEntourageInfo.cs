/*
 * Keeps one mercenary's server state, a NewEntourageMngData stored in the inherited od field,
 * beside its EntourageRef config, and derives display values, stats and upgrade checks from both.
 * Each constructor fills the data from a different source: a list message, the manager's own data,
 * the config alone, or a scene spawn. The Update overloads merge later messages and raise the On…
 * callbacks so listeners can refresh. Most getters read config through GetEntourageRef, which
 * caches it by prof and falls back to fixed defaults when it is missing. The Can… checks also read
 * inventory and main-player state from GameCenter.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using st.net.NetBase;
public class NewEntourageInfo : ActorInfo {
    /// <summary>
    /// Upper bound for both star and awaken-star counts, used by MaxStar, CanUpStar and
    /// CanUpAwakenStar.
    /// </summary>
    public const int MAXSTARNUM = 6;//佣兵最大显示星星数
    /// <summary>
    /// Backing field for HasAwake; it is written only through the property so that OnAwakeUpdate
    /// fires on changes.
    /// </summary>
    protected bool hasAwake = false;
    public Action<bool> OnAwakeUpdate;
    /// <summary>
    /// Cached config for GetEntourageRef, reloaded whenever its id no longer matches
    /// serverData.prof.
    /// </summary>
    protected EntourageRef entourageRef = null;
    /// <summary>
    /// Reused by SkillList and cleared and refilled on each read, so any caller holding this list
    /// sees later rebuilds.
    /// </summary>
    protected List<SkillMainConfigRef> skillList = new List<SkillMainConfigRef>();
    /// <summary>
    /// Reused by EqList in the same way as skillList: cleared and refilled on each read.
    /// </summary>
    protected List<EquipmentInfo> eqList = new List<EquipmentInfo>();
    /// <summary>
    /// Filled by PropList only when the server has sent no properties yet.
    /// </summary>
    protected Dictionary<ActorPropertyTag, int> oriPropList = new Dictionary<ActorPropertyTag, int>();

    /// <summary>
    /// Raised at the end of Update(pt_entourage_info_new_f036) and by UpdateStar.
    /// </summary>
    public Action OnStateUpdata;
    public Action OnLevelUpdata;
    public Action OnStarUpdata;
    public Action OnSkillChangeEvent;

    /// <summary>
    /// Builds a light entry from a list message, with no camp, owner or equipment. isUsing is true
    /// for GetEntourage or Pause, and isActive for any state but NotGet; for example, Pause gives
    /// isUsing true and isActive true.
    /// </summary>
    public NewEntourageInfo(st.net.NetBase.entourage_info_list _data) {
        serverData = new NewEntourageMngData();
        serverData.prof = (int)_data.etype;
        serverData.isUsing = (_data.estate == (uint)EntourageState.GetEntourage || _data.estate == (uint)EntourageState.Pause);
        serverData.isActive = (_data.estate != (uint)EntourageState.NotGet);
        serverData.curStarNum = (int)_data.estar;
        serverData.fightValue = (int)_data.egs;
        serverData.baseValueDic[ActorBaseTag.Level] = _data.lev;
    }

    /// <summary>
    /// Keeps the passed data object itself rather than building a new one, and stamps camp, owner
    /// id and owner name from the main player. serverData is set first because ProcessEquipment
    /// reads prof through GetEntourageRef.
    /// </summary>
    public NewEntourageInfo(NewEntourageMngData _data) {
        serverData = _data;
        serverData.camp = GameCenter.mainPlayerMng.MainPlayerInfo.Camp;
        serverData.ownerID = GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID;
        serverData.ownerName = GameCenter.mainPlayerMng.MainPlayerInfo.Name;
        ProcessEquipment();
    }
    /// <summary>
    /// Builds a config-only instance whose prof is the config id; every other value keeps the
    /// defaults of a new NewEntourageMngData.
    /// </summary>
    public NewEntourageInfo(EntourageRef _data) {
        serverData = new NewEntourageMngData();
        serverData.prof = _data.id;
        serverData.camp = GameCenter.mainPlayerMng.MainPlayerInfo.Camp;
        ProcessEquipment();
    }
    /// <summary>
    /// Builds a scene actor from a spawn message: position, direction, owner, HP/MP caps and
    /// current HP/MP come from the message.
    /// </summary>
    public NewEntourageInfo(scene_entourage _data,bool _isInFight) {
        serverData = new NewEntourageMngData();
        serverData.serverInstanceID = _data.eid;
        serverData.prof = (int)_data.type;
        serverData.curStarNum = (int)_data.star;
        serverData.isInFight = _isInFight;
        serverData.camp = (int)_data.camp;
        serverData.startPosX = _data.x;
        serverData.startPosY = _data.y;
        serverData.startPosZ = _data.z;
        serverData.dir = (int)_data.dir;
        serverData.ownerID = _data.owner;
        serverData.ownerName = _data.owner_name;
        serverData.propertyValueDic[ActorPropertyTag.HPLIMIT] = (int)_data.max_hp;
        serverData.propertyValueDic[ActorPropertyTag.MPLIMIT] = (int)_data.max_mp;
        serverData.baseValueDic[ActorBaseTag.CurHP] = _data.hp;
        serverData.baseValueDic[ActorBaseTag.CurMP] = _data.mp;
        serverData.baseValueDic[ActorBaseTag.Level] = _data.level;
        ProcessEquipment();
    }
    /// <summary>
    /// 是否觉醒
    /// </summary>
    public bool HasAwake {
        get { return hasAwake; }
        set {
            // Fires OnAwakeUpdate only when the value actually changes, so setting the same value
            // twice raises one event.
            if (hasAwake != value) {
                hasAwake = value;
                if (OnAwakeUpdate != null)
                    OnAwakeUpdate(hasAwake);
            }
        }
    }
    protected NewEntourageMngData serverData {
        // Typed view of the inherited od field; the as cast gives null if od holds another type.
        get { return od as NewEntourageMngData; }
        set { od = value; }
    }

    public void UpDateAll(NewEntourageMngData _newentourageMngData) {
        // Reapplies the config's model equipment to curShowDictionary.
        ProcessEquipment();
    }

    public void UpdateNewEntourageInfo(pt_new_entourage_info_f066 _data) {
        // Stores only the awaken star level; no event is raised, and the awaken window is handled
        // by UpdateEntourageAwakenInfo.
        serverData.curAwakenStarNum = (int)_data.num1;
    }

    public void Update(pt_entourage_info_new_f036 _newentourageMngData) {
        // Skill levels, the star count and the before values are all compared or captured against
        // the old data before serverData.Update overwrites it. Only skills already in skillDic are
        // compared, so a newly added skill id does not set skillChange.
        bool skillChange = false;
        for (int i = 0; i < _newentourageMngData.skill_list.Count; i++) {
            if (serverData.skillDic.ContainsKey((int)_newentourageMngData.skill_list[i].skillId)) {
                uint lv = serverData.skillDic[(int)_newentourageMngData.skill_list[i].skillId].skillLev;
                if (lv != _newentourageMngData.skill_list[i].skillLev) {
                    skillChange = true;
                    break;
                }
            }
        }
        EntourageRef _entourageRef = ConfigMng.Instance.GetEntourageRef((int)_newentourageMngData.eType);
        // When config is missing, the method returns before anything is merged, so the whole
        // message is dropped.
        if (_entourageRef == null) {
            Debug.LogError("找不到id为：" + _newentourageMngData.eType + "的佣兵配置，策划：李明");
            return;
        }
        // Fires before serverData.Update, so handlers still read the old CurLevel. No event when
        // the old level is 0 (first fill): 0→5 is silent, 5→6 fires.
        if (_newentourageMngData.lev != CurLevel) {
            if (CurLevel != 0)
                if (OnLevelUpdata != null) {
                    OnLevelUpdata();
                }
        }

        // Camp and owner are re-stamped from the main player, since this message is about the
        // player's own mercenary.
        serverData.camp = GameCenter.mainPlayerMng.MainPlayerInfo.Camp;
        serverData.ownerID = GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID;
        bool hasStar = false;
        int old = 0;
        int now = 0;
        List<ProperSinger> propList = new List<ProperSinger>();
        // Captures each config property's value before the merge; every config tag must already be
        // a key of propertyValueDic, or the indexer throws.
        if (_newentourageMngData.eStar != serverData.curStarNum) {
            hasStar = true;
            old = serverData.curStarNum;
            now = (int)_newentourageMngData.eStar;
            for (int i = 0; i < _entourageRef.propList.Count; i++) {
                ProperSinger property = new ProperSinger();
                property.tag = _entourageRef.propList[i].tag;
                property.before = serverData.propertyValueDic[_entourageRef.propList[i].tag];
                propList.Add(property);
            }
        }
        // Merges the message; from here CurStarNum and propertyValueDic hold the new values.
        serverData.Update(_newentourageMngData);

        if (hasStar) {
            if (OnStarUpdata != null) {
                OnStarUpdata();
            }
            // Matches each message property to a captured entry by numeric id; tags the message
            // lacks keep the after value the ProperSinger was created with.
            for (int i = 0; i < _newentourageMngData.property_list.Count; i++) {
                for (int j = 0; j < propList.Count; j++) {
                    if (_newentourageMngData.property_list[i].propertyId == (int)propList[j].tag) {
                        propList[j].after = (int)_newentourageMngData.property_list[i].propertyVal;
                        break;
                    }
                }
            }
            // The window is created before it is fetched, so GetGui can find it; old and now are
            // the star counts captured above.
            GameCenter.uIMng.GenGUI(GUIType.STARUP, true);
            StarUpUI starup = GameCenter.uIMng.GetGui<StarUpUI>();
            if (starup != null) {
                starup.ShowStarUpWnd(propList,old,now,true);
            }

        }
        // A mercenary that is not in use cannot stay awakened.
        if (!serverData.isUsing)
            HasAwake = false;
        if (skillChange) {
            if (OnSkillChangeEvent != null) {
                OnSkillChangeEvent();
            }
        }
        if (OnStateUpdata != null) {
            OnStateUpdata();
        }
    }
    /// <summary>
    /// 更新觉醒信息
    /// </summary>
    public void UpdateEntourageAwakenInfo(int _curAwakenStartLv, Dictionary<ActorPropertyTag, int> _beforeAttrList) {
        // Uses the current prof, not a message type, to find config.
        EntourageRef _entourageRef = ConfigMng.Instance.GetEntourageRef(serverData.prof);
        if (_entourageRef == null) {
            Debug.LogError("找不到id为：" + serverData.prof + "的佣兵配置，策划：李明");
            return;
        }
        int old = 0;
        int now = 0;
        List<ProperSinger> propList = new List<ProperSinger>();
        // The window shows only when the level changed and the manager's IsOnClick flag is set.
        // The flag is reset right away, so one click gives at most one window. This method does
        // not store _curAwakenStartLv.
        if (CurAwakenStarNum != _curAwakenStartLv && GameCenter.newentourageMng.IsOnClick) {
            GameCenter.newentourageMng.IsOnClick = false;
            old = CurAwakenStarNum;
            now = _curAwakenStartLv;
            for (int i = 0; i < _entourageRef.propList.Count; i++) {
                ProperSinger property = new ProperSinger();
                property.tag = _entourageRef.propList[i].tag;
                // Before values come from the caller's dictionary and after values from the
                // current propertyValueDic, so properties must already be updated and the
                // dictionary must hold every config tag.
                property.before = _beforeAttrList[_entourageRef.propList[i].tag];
                property.after = serverData.propertyValueDic[_entourageRef.propList[i].tag];
                propList.Add(property);
            }
            GameCenter.uIMng.GenGUI(GUIType.STARUP, true);
            StarUpUI starup = GameCenter.uIMng.GetGui<StarUpUI>();
            if (starup != null) {
                starup.ShowStarUpWnd(propList, now, old, true);
            }
        }
    }
    public void Update(scene_entourage _data) {
        // Replaces the data object with a fresh one, so values this message lacks (skills,
        // fetters, isActive, rune info) go back to defaults. Equipment is not reprocessed here.
        serverData = new NewEntourageMngData();
        serverData.serverInstanceID = _data.eid;
        serverData.prof = (int)_data.type;
        serverData.camp = (int)_data.camp;
        serverData.curStarNum = (int)_data.star;
        serverData.baseValueDic[ActorBaseTag.Level] = (uint)_data.level;
        serverData.startPosX = _data.x;
        serverData.startPosY = _data.y;
        serverData.startPosZ = _data.z;
        serverData.dir = (int)_data.dir;
        serverData.ownerID = _data.owner;
        serverData.ownerName = _data.owner_name;
        serverData.propertyValueDic[ActorPropertyTag.HPLIMIT] = (int)_data.max_hp;
        serverData.propertyValueDic[ActorPropertyTag.MPLIMIT] = (int)_data.max_mp;
        serverData.baseValueDic[ActorBaseTag.CurHP] = _data.hp;
        serverData.baseValueDic[ActorBaseTag.CurMP] = _data.mp;
    }
    /// <summary>
    /// 修改进阶信息
    /// </summary>
    public void UpdateStar(pt_entourage_star_d167 _info) {
        // Sets the star count without the star-up window or before/after values, unlike
        // Update(pt_entourage_info_new_f036).
        serverData.curStarNum = (int)_info.star;
        if (OnStateUpdata != null) {
            OnStateUpdata();
        }
    }
    public void Update(pt_entourage_create_model_f03a _awake) {
        serverData.serverInstanceID = _awake.oid;
        serverData.camp = GameCenter.mainPlayerMng.MainPlayerInfo.Camp;
        serverData.ownerID = GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID;
        // A nonzero played_state marks the model as alive, and the awake flag follows it.
        IsAlive = (_awake.played_state != 0);
        HasAwake = IsAlive;
    }
    public void Update(bool _isUsing) {
        // Setting false clears both IsAlive and the awake flag; setting true leaves the awake flag
        // as it was.
        IsAlive = _isUsing;
        serverData.camp = GameCenter.mainPlayerMng.MainPlayerInfo.Camp;
        serverData.ownerID = GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID;
        if (!_isUsing)
            HasAwake = false;
    }
    /// <summary>
    /// 对应的佣兵数据
    /// </summary>
    public EntourageRef GetEntourageRef {
        get {
            // The cache is reloaded when empty or when prof has changed. A failed lookup leaves it
            // null, so every later access retries and logs again.
            if (entourageRef == null || entourageRef.id != serverData.prof) {
                entourageRef = ConfigMng.Instance.GetEntourageRef(serverData.prof);
                if (entourageRef == null) {
                    Debug.LogError("找不到id为：" + serverData.prof + "的佣兵数据，策划：李明");
                }
            }
            return entourageRef;
        }
    }
    /// <summary>
    /// 对应的佣兵数据ID
    /// </summary>
    public int ConfigID {
        get { return serverData.prof; }
    }
    public int itemId {
        // Same value as NeedSoulId; 0 when config is missing.
        get { return (GetEntourageRef == null) ? 0 : GetEntourageRef.needSoulId; }
    }
    public int quility {
        get { return GetEntourageRef == null ? 0 : (int)GetEntourageRef.quility; }
    }
    public int IndexID {
        get { return GetEntourageRef == null ? 0 : GetEntourageRef.indexId; }
    }
    public string HeadIcon {
        get { return GetEntourageRef == null ? string.Empty : GetEntourageRef.headIcon; }
    }
    /// <summary>
    /// 职业图标
    /// </summary>
    /// <param name="_type"></param>
    /// <returns></returns>
    public string EntourageType(int _type) {
        // Maps a mercenary type value to an icon sprite name; unknown values give an empty string.
        switch (_type) {
            case (int)EntourageMngType.ATTACK:
                return "Icon_combat";
            case (int)EntourageMngType.DEFENSE:
                return "Icon_assassin";
            case (int)EntourageMngType.ASSIT:
                return "Icon_help";
            default:
                return string.Empty;
        }
    }

    public List<SkillMainConfigRef> SkillList {
        get {
            // When config is missing, the list is not cleared, so the previous contents are
            // returned.
            if (GetEntourageRef != null) {
                skillList.Clear();
                for (int i = 0; i < GetEntourageRef.skillList.Count; i++) {
                    // Skill ids without a main config are logged and skipped, so the list can be
                    // shorter than the config's skill id list.
                    SkillMainConfigRef skillconfigRef = ConfigMng.Instance.GetSkillMainConfigRef(GetEntourageRef.skillList[i]);
                    if (skillconfigRef == null) {
                        Debug.LogError("找不到技能ID为：" + GetEntourageRef.skillList[i] + "的技能配置，策划：王芳");
                    } else {
                        skillList.Add(skillconfigRef);
                    }

                }
            }

            return skillList;
        }
    }
    public int NormalSkillID {
        get { return GetEntourageRef == null ? 0 : GetEntourageRef.normalSkill; }
    }
    public Dictionary<int, skill_list> SkillDic {
        get { return serverData == null ? null : serverData.skillDic; }
    }

    public List<EquipmentInfo> EqList {
        get {
            // Makes new preview EquipmentInfo objects from the config equip list on every read.
            if (GetEntourageRef != null) {
                eqList.Clear();
                for (int i = 0; i < GetEntourageRef.equipList.Count; i++) {
                    EquipmentInfo info = new EquipmentInfo(GetEntourageRef.equipList[i], EquipmentBelongTo.PREVIEW,0);
                    eqList.Add(info);
                }
            }
            return eqList;
        }
    }
    public ulong OwnerInstanceID {
        get { return serverData.ownerID; }
    }

    public string OwnerName {
        get { return serverData.ownerName; }
    }
    public float NameHeight {
        // Each config-backed getter below returns a fixed fallback (2, zero vector, 1, 5, empty)
        // when config is missing.
        get { return GetEntourageRef == null ? 2f : GetEntourageRef.nameHeigiht; }
    }
    /// <summary>
    /// 预览中的位置
    /// </summary>
    public Vector3 PreviewPosition {
        get { return GetEntourageRef == null ? Vector3.zero : GetEntourageRef.previewPostion; }
    }
    /// <summary>
    /// 预览中的旋转
    /// </summary>
    public Vector3 PreviewRotation {
        get { return GetEntourageRef == null ? Vector3.zero : GetEntourageRef.previewRotation; }
    }
    public float StaticSpeed {
        get { return GetEntourageRef == null ? 1f : GetEntourageRef.basemoveSpd; }
    }
    public override float AnimationMoveSpeedBase {
        get { return GetEntourageRef == null ? 5f : GetEntourageRef.paceSpeed; }
    }

    public float ModelScale {
        get { return GetEntourageRef == null ? 1f : GetEntourageRef.modelScale; }
    }
    public string Name {
        // A null pet name in config also gives an empty string.
        get { return (GetEntourageRef == null || GetEntourageRef.petname == null) ? string.Empty : GetEntourageRef.petname; }
    }
    /// <summary>
    /// 佣兵描述
    /// </summary>
    public string EntourageDes {
        get { return GetEntourageRef == null ? string.Empty : GetEntourageRef.petintro; }
    }
    public string Assetname {
        get { return GetEntourageRef == null ? string.Empty : GetEntourageRef.res_name; }
    }
    /// <summary>
    /// 当前星星
    /// </summary>
    public int CurStarNum {
        get {
            return serverData.curStarNum;
        }
    }

    public int CurAwakenStarNum {
        get {
            return serverData.curAwakenStarNum;
        }
    }
    public Color ItemColor {
        get {
            if (GetEntourageRef == null) {
                return Color.white;
            } else {
                // Color comes from the quality of the soul item's equipment config; white when
                // config or that item is missing.
                if (ConfigMng.Instance.GetEquipmentRef(NeedSoulId) == null) {
                    return Color.white;
                } else {
                    return EquipmentInfo.GetQualityColor(ConfigMng.Instance.GetEquipmentRef(NeedSoulId).quality);
                }
            }
        }
    }

    /// <summary>
    /// 佣兵进阶星星数量（0-1）  策划要求公式=（进阶等级/定义的最大进阶等级数量）
    /// </summary>
    public float CurStarValue {
        // Star progress between 0 and 1: for example, 3 stars gives 3/6 = 0.5.
        get { return ((float)CurStarNum/6f); }
    }
    /// <summary>
    /// 佣兵战斗力
    /// </summary>
    public int FightValue {
        get {
            // Inactive mercenaries show the config's display value instead of the server's fight
            // value.
            if (IsActive) {
                return serverData.fightValue;
            } else {
                return GetEntourageRef == null ? 0 : GetEntourageRef.showGs;
            }
        }
    }
    /// <summary>
    /// 佣兵升星所需灵魂石编号
    /// </summary>
    public int NeedSoulId {
        get { return GetEntourageRef == null ? 0 : GetEntourageRef.needSoulId; }
    }
    /// <summary>
    /// 佣兵开启所需灵魂石数量
    /// </summary>
    public int NeedSoulNum {
        get { return GetEntourageRef == null ? 0 : GetEntourageRef.needSoulNum; }
    }
    /// <summary>
    /// 佣兵每个星星属性增加万分比
    /// </summary>
    public int StarPropFightingNum {
        get { return GetEntourageRef == null ? 0 : GetEntourageRef.starpropFighting; }
    }
    /// <summary>
    /// 进行下一个星星升级消耗的材料数量
    /// </summary>
    public int StarUpNeedSoulNum {
        get {
            int paraId = 0;
            // Maps stars 1–8 to a parameter id; any other count, 0 included, leaves paraId at 0. A
            // missing parameter logs and returns 0. For example, 3 stars reads Enum_ThreeStar.
            switch (CurStarNum) {
                case 1:
                    paraId = (int)ParaConfigEnum.Enum_OneStar;
                    break;
                case 2:
                    paraId = (int)ParaConfigEnum.Enum_TwoStar;
                    break;
                case 3:
                    paraId = (int)ParaConfigEnum.Enum_ThreeStar;
                    break;
                case 4:
                    paraId = (int)ParaConfigEnum.Enum_FourStar;
                    break;
                case 5:
                    paraId = (int)ParaConfigEnum.Enum_FiveStar;
                    break;
                case 6:
                    paraId = (int)ParaConfigEnum.Enum_SixStar;
                    break;
                case 7:
                    paraId = (int)ParaConfigEnum.Enum_SeventhStar;
                    break;
                case 8:
                    paraId = (int)ParaConfigEnum.Enum_EightStar;
                    break;
            }
            ParaConfigRef curstarRef = ConfigMng.Instance.GetParaRef(paraId);
            if (curstarRef == null) {
                Debug.LogError("找不到id为：" + paraId + "的常量配置，策划：赵强");
                return 0;
            } else {
                return (int)curstarRef.val;
            }
        }
    }
    public int StarUpNeedLev {
        get {
            int paraId = 0;
            // Only stars 1–5 are mapped; other counts look up id 0. A missing parameter returns 0
            // without logging, which lets the level part of CanUpStar pass.
            switch (CurStarNum) {
                case 1:
                    paraId = (int)ParaConfigEnum.Enum_OneStar_Level;
                    break;
                case 2:
                    paraId = (int)ParaConfigEnum.Enum_TwoStar_Level;
                    break;
                case 3:
                    paraId = (int)ParaConfigEnum.Enum_ThreeStar_Level;
                    break;
                case 4:
                    paraId = (int)ParaConfigEnum.Enum_FourStar_Level;
                    break;
                case 5:
                    paraId = (int)ParaConfigEnum.Enum_FiveStar_Level;
                    break;
            }
            ParaConfigRef curstarRef = ConfigMng.Instance.GetParaRef(paraId);
            if (curstarRef == null) {
                return 0;
            } else {
                return (int)curstarRef.val;
            }
        }
    }
    /// <summary>
    /// 觉醒阶数升级所需要的坊主等级
    /// </summary>
    public int AwakenStarUpNeedLev {
        get {
            int paraId = 0;
            // Keyed by the current awaken level 0–5, giving the requirement for the next level;
            // other values look up id 0.
            switch (CurAwakenStarNum) {
                case 0:
                    paraId = (int)ParaConfigEnum.Awaken_One_Level;
                    break;
                case 1:
                    paraId = (int)ParaConfigEnum.Awaken_Two_Level;
                    break;
                case 2:
                    paraId = (int)ParaConfigEnum.Awaken_Three_Level;
                    break;
                case 3:
                    paraId = (int)ParaConfigEnum.Awaken_Four_Level;
                    break;
                case 4:
                    paraId = (int)ParaConfigEnum.Awaken_Five_Level;
                    break;
                case 5:
                    paraId = (int)ParaConfigEnum.Awaken_Six_Level;
                    break;
            }
            ParaConfigRef curstarRef = ConfigMng.Instance.GetParaRef(paraId);
            if (curstarRef == null) {
                return 0;
            } else {
                return (int)curstarRef.val;
            }
        }
    }
    public string StarIcon{
        get {
            int paraId = 0;
            // Star counts 1–6 each map to a fixed parameter id whose des text is returned; other
            // counts look up id 0 and, if it is missing, log and return an empty string.
            switch (CurStarNum) {
                case 1:
                    paraId = 823;
                    break;
                case 2:
                    paraId = 824;
                    break;
                case 3:
                    paraId = 825;
                    break;
                case 4:
                    paraId = 826;
                    break;
                case 5:
                    paraId = 827;
                    break;
                case 6:
                    paraId = 828;
                    break;
            }
            ParaConfigRef curstarRef = ConfigMng.Instance.GetParaRef(paraId);
            if (curstarRef == null) {
                Debug.LogError("找不到id为：" + paraId + "的常量配置，策划：王芳");
                return string.Empty;
            } else {
                return curstarRef.des;
            }
        }
    }
    //佣兵进阶提示
    public string TitleSupply {
        get {
            // Returns a parameter's des text, or an empty string with a log when it is missing.
            ParaConfigRef _configRef = ConfigMng.Instance.GetParaRef((int)ParaConfigEnum.Enum_titlesupply);
            if (_configRef == null) {
                Debug.LogError("找不到id为：" + (int)ParaConfigEnum.Enum_titlesupply + "的常量配置，策划：王芳");
                return string.Empty;
            } else {
                return _configRef.des;
            }
        }
    }
    /// <summary>
    /// 拥有的灵魂数量
    /// </summary>
    public int CurSoulNum {
        get {
            // Builds a preview item for the soul id and reads the main player's resource, using
            // the item's ServerResID as an ActorBaseTag.
            EquipmentInfo info = new EquipmentInfo(NeedSoulId, EquipmentBelongTo.PREVIEW,0);
            if (info != null) {
                return (int)(GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource((ActorBaseTag)info.ServerResID));
            } else {
                return 0;
            }
        }
    }
    /// <summary>
    /// 图片名
    /// </summary>
    public string PicName {
        get { return GetEntourageRef == null ? string.Empty : GetEntourageRef.pic; }
    }
    /// <summary>
    /// 昨晚已到达的佣兵基本经验(基本经验不用变化，减法)
    /// </summary>
    public ulong CurExp {
        // The Exp key must exist in baseValueDic, or the indexer throws.
        get { return serverData.baseValueDic[ActorBaseTag.Exp]; }
    }
    /// <summary>
    /// 判断此英雄是否能被升级 升级道具可以满足所需经验，且当前等级小于坊主等级 当前英雄上阵状态
    /// </summary>
    public bool CanLevel {
        get {
            if (IsActive) {
                // The subtraction is unsigned, so if CurExp exceeds NextLvExp it wraps to a huge
                // need and the check fails.
                ulong needExp = NextLvExp - CurExp;
                // Each of three fixed items gives action_arg experience per unit held, and the
                // totals are summed. For example, 3 units at 100 and 1 unit at 500 give 800.
                int i = ConfigMng.Instance.GetEquipmentRef(5015).action_arg;
                int j = ConfigMng.Instance.GetEquipmentRef(5016).action_arg;
                int k = ConfigMng.Instance.GetEquipmentRef(5017).action_arg;
                int ii = GameCenter.inventoryMng.GetNumberByType(5015);
                int jj = GameCenter.inventoryMng.GetNumberByType(5016);
                int kk = GameCenter.inventoryMng.GetNumberByType(5017);
                ulong tmpExp = (ulong)(i * ii + j * jj + k * kk);
                // Also needs a level below the main player's level and a nonzero level, so
                // mercenaries filled from config only never pass.
                if (tmpExp >= needExp && CurLevel < GameCenter.mainPlayerMng.MainPlayerInfo.Level && CurLevel != 0) {
                    return true;
                }
                return false;
            }
            return false;
        }
    }
    /// <summary>
    /// 下一等级基本经验数值(基本经验不用变化，需要获得从服务器发来的当前等级升级所需要的基本经验)
    /// </summary>
    public ulong NextLvExp {
        get {
            EntourageExpRef entourageExpRef;
            // Looks up the experience row for the current level; level 0 silently gives 0, and
            // other missing levels log and give 0.
            entourageExpRef = ConfigMng.Instance.GetEntourageExpRef((int)serverData.baseValueDic[ActorBaseTag.Level]);
            if (entourageExpRef == null && serverData.baseValueDic[ActorBaseTag.Level] != 0) {
                Debug.LogError("找不到等级为：" + serverData.baseValueDic[ActorBaseTag.Level] + "的佣兵等级配置，请检查佣兵等级表，策划：孙丽");

            }
            return (ulong)(entourageExpRef == null ? 0 : entourageExpRef.exp);
        }
    }
    /// <summary>
    /// 英雄等级上限
    /// </summary>
    public int MaxLevel {
        get { return GameCenter.mainPlayerMng.MainPlayerInfo.Level; }
    }
    /// <summary>
    /// 英雄星级上限
    /// </summary>
    public int MaxStar {
        get { return MAXSTARNUM; }
    }
    /// <summary>
    /// 英雄当前等级
    /// </summary>
    public int CurLevel {
        get { return (int)serverData.baseValueDic[ActorBaseTag.Level]; }
    }
    /// <summary>
    /// 英雄技能等级上限
    /// </summary>
    public int MaxSkillLevel {
        get { return GameCenter.mainPlayerMng.MainPlayerInfo.PlayMaxLevel; }
    }
    /// <summary>
    /// 佣兵行走速度默认基本速度
    /// </summary>
    public float PaceSpeed {
        get { return GetEntourageRef == null ? 0 : GetEntourageRef.paceSpeed; }
    }
    /// <summary>
    /// 是否出战
    /// </summary>
    public bool IsUsing {
        // These flags read false or 0 when config is missing, whatever the server data says.
        get { return (GetEntourageRef == null) ? false : serverData.isUsing; }
    }
    /// <summary>
    /// 当前佣兵结算类型
    /// </summary>
    public int IsSettleType {
        get { return (GetEntourageRef == null) ? 0 : serverData.settle_type; }
    }
    /// <summary>
    /// 是否开启
    /// </summary>
    public bool IsActive {
        get { return (GetEntourageRef == null) ? false : serverData.isActive; }
    }
    /// <summary>
    /// 是否是可以结算的类型
    /// </summary>
    public bool IsSettled {
        get { return (GetEntourageRef == null) ? false : serverData.fightType == NewEntourageMng.EntourageEntourageFightType.SETTLED; }
    }
    /// <summary>
    /// 是否已经注灵
    /// </summary>
    public bool GetCanHave {
        get {
            // True only when rune info exists and can_have equals 1.
            return serverData.runeInfo == null?false:(serverData.runeInfo.can_have == 1?true:false);
        }

    }
    /// <summary>
    /// 注灵等级
    /// </summary>
    public int GetLv {
        get {
            return serverData.runeInfo == null?0:(int)serverData.runeInfo.lev;
        }
    }
    /// <summary>
    /// 注灵阶段
    /// </summary>
    public int GetStep {
        get {
            return serverData.runeInfo == null?0:(int)serverData.runeInfo.step;
        }
    }
    /// <summary>
    /// 神石属性列表
    /// </summary>
    public List<AttributePair> GetPropertyList {
        get {
            // Returns a new list on each read; it is empty when there is no rune info.
            List<AttributePair> List = new List<AttributePair>();
            if (serverData.runeInfo == null) {
                return List;
            }
            for (int i = 0; i < serverData.runeInfo.property_list.Count; i++) {
                AttributePair property = new AttributePair();
                property.tag = (ActorPropertyTag)serverData.runeInfo.property_list[i].propertyId;
                property.value = (int)serverData.runeInfo.property_list[i].propertyVal;
                List.Add(property);
            }
            return List;
        }
    }

    /// <summary>
    /// 判断此英雄是否能被升级
    /// 等级小于坊主等级
    /// </summary>
    public bool CanLvUp {
        get {
            // Compares the level only; unlike CanLevel, it ignores items and activation.
            return (int)serverData.baseValueDic[ActorBaseTag.Level] < GameCenter.mainPlayerMng.MainPlayerInfo.Level;
        }
    }
    /// <summary>
    /// 判断此英雄是否可以升级星星
    /// 已开启
    /// 拥有升级道具
    /// 当前坊主等级大于升级所需等级
    /// </summary>
    public bool CanUpStar {
        get {
            if (IsActive) {
                // Needs stars below the cap, enough souls for the next star, and a level of at
                // least StarUpNeedLev; all of these apply only to active mercenaries.
                bool temp1 = (serverData.curStarNum < MAXSTARNUM) && (CurSoulNum >= StarUpNeedSoulNum);
                bool temp2 = ((int)serverData.baseValueDic[ActorBaseTag.Level] >= StarUpNeedLev);
                return temp1 && temp2;
            }
            return false;
        }
    }
    /// <summary>
    /// 佣兵是否可以进行灵石觉醒
    /// </summary>
    public bool CanUpAwakenStar {
        get {
            // Needs an active mercenary of purple quality or better, awaken level below the cap,
            // and full stars.
            if (IsActive && quility >= (int)QualityEnum.PURPLE) {
                if (CurAwakenStarNum < MAXSTARNUM ) {
                    if (CurStarNum >= MAXSTARNUM) {
                        EntourageAwakenRef _tmpRef = ConfigMng.Instance.GetEntourageAwakenRef(CurAwakenStarNum, Prof);
                        bool tmp = true;
                        // Every required item must be held in at least its count; a config with no
                        // required items passes.
                        for (int i = 0; i < _tmpRef.needItem.Count; i++) {
                            if (GameCenter.inventoryMng.GetNumberByID(_tmpRef.needItem[i].eid) >= (uint)_tmpRef.needItem[i].count) {
                                continue;
                            } else {
                                tmp = false;
                                break;
                            }
                        }
                        if (tmp) {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
    }
    /// <summary>
    /// 判断此英雄是否可以获取
    /// 未被开启
    /// 拥有解锁道具
    /// </summary>
    public bool CanGet {
        get {
            if (!IsActive) {
                // Only an inactive mercenary can be gained, once enough souls are held.
                return CurSoulNum >= NeedSoulNum;
            }
            return false;
        }
    }

    /// <summary>
    /// 判断此英雄指定技能是否可以升级
    /// 等级小于坊主等级
    /// 技能点足够
    /// 已开启
    /// </summary>
    public bool CanUpSkill {
        get {
            int temp = 0;
            // A skill counts only if it is in SkillDic with a level above 0 and below its limit,
            // the mercenary's level is above that skill level, and hero skill points cover the
            // cost. Cost is level × learnCoin_add + learnCoin; for example, level 2, add 10, base
            // 50 gives 70. The loop stops at the first such skill.
            for (int i = 0; i < SkillList.Count; i++) {
                if (SkillDic.ContainsKey(SkillList[i].skillId)) {
                    if (!(SkillDic[SkillList[i].skillId].skillLev > 0) || SkillList[i].skillLevelLimit <= SkillDic[SkillList[i].skillId].skillLev) {
                        continue;
                    } else {
                        SkillMainLvRef tempRef = ConfigMng.Instance.GetSkillMainLvRef((int)SkillDic[SkillList[i].skillId].skillId);
                        if (CurLevel > SkillDic[SkillList[i].skillId].skillLev && GameCenter.mainPlayerMng.MainPlayerInfo.HeroSkillPoint >= (ulong)(SkillDic[SkillList[i].skillId].skillLev * tempRef.learnCoin_add + tempRef.learnCoin)) {
                            temp++;
                            break;
                        }
                    }
                } else {
                    continue;
                }
            }
            return temp == 0 ? false : true;
        }
    }
    /// <summary>
    /// 羁绊提升红点
    /// </summary>
    public bool FettersCanLvUp {
        get {
            int curtemp = 0;
            // A fetter counts when its target mercenary is known to the manager, the upgrade item,
            // level and star needs of the current row are met, and a next-level row exists, so a
            // maxed fetter never counts. An upgradeItemType of 0 or below fails the item check.
            if (FettersDic.Count != 0) {
                foreach (var j in FettersDic.Keys) {
                    FiliationRef tempRef = ConfigMng.Instance.GetFiliationRef(j);
                    NewEntourageInfo newInfo = GameCenter.newentourageMng.GetNewEntourageInfoById(tempRef.targetEntourageId);
                    if (newInfo != null) {
                        FiliationLevelStepRef curTempRef = ConfigMng.Instance.GetFiliationLvRef(tempRef.id, (int)FettersDic[j].fetter_lev);
                        FiliationLevelStepRef nextTempRef = ConfigMng.Instance.GetFiliationLvRef(tempRef.id, (int)FettersDic[j].fetter_lev + 1);
                        if (curTempRef != null) {
                            bool temp1 = (curTempRef.upgradeItemType > 0) ?
                            (GameCenter.inventoryMng.GetNumberByID(curTempRef.upgradeItemType) >= (ulong)(long)curTempRef.itemNum) : false;
                            bool temp2 = newInfo.CurLevel >= curTempRef.requireTargetLevel;
                            bool temp3 = newInfo.CurStarNum >= curTempRef.requireTargetStarNum;
                            if (temp1 && temp2 && temp3) {
                                if (nextTempRef != null) {
                                    curtemp += 1;
                                }
                            }
                        }
                    }
                }
            }
            if (curtemp > 0) {
                return true;
            }
            return false;
        }
    }
    //一键装备按钮是否可点击
    public bool HasFixed {
        get {
            return serverData.hasFixed;
        }
    }
    //佣兵属性列表
    public Dictionary<ActorPropertyTag, int> PropList {
        get {
            oriPropList.Clear();
            // With no server properties, values are built from config by index: tag from
            // propList[i] and value from showPropList[i], so the two config lists must line up.
            // Otherwise the live server dictionary itself is returned.
            if (serverData.propertyValueDic.Count == 0) {
                for (int i = 0; i < GetEntourageRef.propList.Count; i++) {
                    oriPropList[GetEntourageRef.propList[i].tag] = GetEntourageRef.showPropList[i].growsValue;

                }
                return oriPropList;
            }
            return serverData.propertyValueDic;
        }
    }
    /// <summary>
    /// 佣兵跟随范围
    /// </summary>
    public float FollowRange {
        get {
            // The range getters below all fall back to 5 when config is missing.
            return (GetEntourageRef == null) ? 5f : GetEntourageRef.followRange;
        }
    }
    /// <summary>
    /// 停止跟随范围
    /// </summary>
    public float StopFollowRange {
        get {
            return (GetEntourageRef == null) ? 5f : GetEntourageRef.stopRange;
        }
    }
    /// <summary>
    /// 传送跟随范围
    /// </summary>
    public float TeleportRange {
        get {
            return (GetEntourageRef == null) ? 5f : GetEntourageRef.teleportRange;
        }
    }
    ///<summary>
    ///pve攻击范围
    /// </summary>
    public float PveAtkRange {
        get {
            return (GetEntourageRef == null) ? 5f : GetEntourageRef.pveAtkRange;
        }
    }
    /// <summary>
    /// pve主人攻击范围
    /// </summary>
    public float PveMasterAtkRange {
        get {
            return (GetEntourageRef == null) ? 5f : GetEntourageRef.pveMasterAtkRange;
        }
    }
    /// <summary>
    /// pve返回范围
    /// </summary>
    public float PveReturnRange {
        get {
            return (GetEntourageRef == null) ? 5f : GetEntourageRef.pveReturnRange;
        }
    }
    /// <summary>
    /// pvp攻击范围
    /// </summary>
    public float PvpAttackRange {
        get {
            return (GetEntourageRef == null) ? 5f : GetEntourageRef.pvpAttackRange;
        }
    }
    /// <summary>
    /// pvp主人攻击范围
    /// </summary>
    public float PvpMasterAtkRange {
        get {
            return (GetEntourageRef == null) ? 5f : GetEntourageRef.pvpMasterAtkRange;
        }
    }
    /// <summary>
    /// pvp防御范围
    /// </summary>
    public float PvpDefenseRange {
        get {
            return (GetEntourageRef == null) ? 5f : GetEntourageRef.pvpDefenseRange;
        }
    }
    /// <summary>
    /// 羁绊
    /// </summary>
    public Dictionary<int, entourage_fetter_info> FettersDic {
        get { return serverData.fettersDic; }
    }
    protected void ProcessEquipment() {
        // Puts one EQUIP item per config model id into curShowDictionary by slot; a later entry
        // with the same slot overwrites an earlier one, and slots not in the list keep their old
        // items.
        if (GetEntourageRef != null) {
            for (int i = 0; i < GetEntourageRef.modelList.Count; i++) {
                EquipmentInfo info = new EquipmentInfo(GetEntourageRef.modelList[i], EquipmentBelongTo.EQUIP,0);
                curShowDictionary[info.Slot] = info;
            }
        }
    }
}
