/*
 * Tracks seven-day target progress. It builds per-day and per-target records from config tables,
 * updates them from server packets, and keeps the SevenTarget red point and an all-claimed flag in
 * step with them. It also shows claimed reward items and opens the game window that matches a
 * target. CreateNew leads to Init, which registers four packet handlers and seeds the
 * dictionaries. The C2S methods send requests, and the S2C handlers apply the replies, refresh the
 * red point and fire the callbacks. UnRegist must run before any repeat Init, because it removes
 * the same handlers and empties all state.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;
using UnityEngine;

/// <summary>
/// 七天目标系统   
/// </summary>
public class SevenTargetMng {

    /// <summary>
    /// Keyed by the config day number, with one entry per distinct day. When several config rows
    /// share a day, only the first one seen is used.
    /// </summary>
    public Dictionary<int, TargetMainInfo> allDayInfoDic = new Dictionary<int, TargetMainInfo>();
    /// <summary>
    /// Keyed by target id. Entries come from config in IniteDayInfo, and S2C_GotEveryTargetInfo can
    /// add ids that config lacks.
    /// </summary>
    protected Dictionary<int, SevenTargetInfo> everyTargetInfoDic = new Dictionary<int, SevenTargetInfo>();

    /// <summary>
    /// Rebuilt on every reward packet and handed to the reward popup as preview items.
    /// </summary>
    public List<EquipmentInfo> receiveRewardList = new List<EquipmentInfo>();

    /// <summary>
    /// index从1开始..依次是1-7
    /// </summary>
    public int curDay = 0;

    /// <summary>
    /// Fired after a day-reward packet has been applied.
    /// </summary>
    public Action OnSevenTargetInfoUpdate;
    /// <summary>
    /// Fired after target packets, once red point and IsAllGet are recomputed.
    /// </summary>
    public Action OnRedPointUpdate;
    /// <summary>
    /// Fired only by the IsAllGet setter.
    /// </summary>
    public Action OnSevenTargetUpdate;

    private bool isallget = false;
    public bool IsAllGet {
        get { return isallget; }
        set {
            // Only a real change fires the callback, so assigning false twice fires once at most.
            // UnRegist's reset to false also fires if the flag was true.
            if (isallget != value) {
                isallget = value;
                if (OnSevenTargetUpdate != null) {
                    OnSevenTargetUpdate();
                }
            }
        }
    }

    /// <summary>
    /// Unknown ids give null instead of throwing, so callers must check.
    /// </summary>
    public SevenTargetInfo GetEveryTargetInfoById(int _id){
        if(everyTargetInfoDic.ContainsKey(_id)){
            return everyTargetInfoDic[_id];
        }
        return null;
    }

    /// <summary>
    /// Creates a TargetMainInfo for each day not yet seen, plus a SevenTargetInfo for each of that
    /// day's targets not yet present. It never clears the dictionaries, so a re-run without
    /// UnRegist keeps the old entries.
    /// </summary>
    protected void IniteDayInfo() {
            FDictionary fd = ConfigMng.Instance.GetTargetMainRefTable();
            foreach (TargetMainRef day_ref in fd.Values) {
                if (!allDayInfoDic.ContainsKey(day_ref.days)) {
                    allDayInfoDic[day_ref.days] = new TargetMainInfo(day_ref);
                    // 每天的七个任务
                    List<TargetConfigRef> others = ConfigMng.Instance.GetThisDayTargets(day_ref.days);
                    for (int i = 0, om = others.Count; i < om; i++) {
                        if (!everyTargetInfoDic.ContainsKey(others[i].id)) {
                            everyTargetInfoDic[others[i].id] = new SevenTargetInfo(others[i]);
                        }
                    }
                }
            }
    }

    /// <summary>
    /// When an instance already exists, the same object is reset with UnRegist and then Init, so
    /// its handlers are not registered twice. It does not assign GameCenter.sevenTargetMng itself.
    /// </summary>
    public static SevenTargetMng CreateNew() {
        if (GameCenter.sevenTargetMng == null) {
            SevenTargetMng sm = new SevenTargetMng();
            sm.Init();
            return sm;
        } else {
            GameCenter.sevenTargetMng.UnRegist();
            GameCenter.sevenTargetMng.Init();
            return GameCenter.sevenTargetMng;
        }
    }

    /// <summary>
    /// Each Regist here has a matching UnRegist with the same id and delegate. Removal only works
    /// if both lists stay in step.
    /// </summary>
    protected void Init() {
        MsgHander.Regist(53635, S2C_GotEveryTargetInfo);
        MsgHander.Regist(53637, S2C_GotRewardInfo);
        MsgHander.Regist(53636, S2C_GotTargetMainInfo);

        MsgHander.Regist(61451, S2C_UpdateEveryTargetState);

        IniteDayInfo();
    }

    /// <summary>
    /// Besides removing handlers, it empties curDay, the flag and all three collections, so the
    /// next Init seeds from config onto empty state.
    /// </summary>
    protected void UnRegist() {
        MsgHander.UnRegist(53635, S2C_GotEveryTargetInfo);
        MsgHander.UnRegist(53637, S2C_GotRewardInfo);
        MsgHander.UnRegist(53636, S2C_GotTargetMainInfo);

        MsgHander.UnRegist(61451, S2C_UpdateEveryTargetState);
        
        curDay = 0;
        IsAllGet=false;
        allDayInfoDic.Clear();
        everyTargetInfoDic.Clear();
        receiveRewardList.Clear();

    }


    #region MsgHandler

    protected void S2C_GotTargetMainInfo(Pt _info) {
        pt_seven_day_target_rewards_info_d184 info = _info as pt_seven_day_target_rewards_info_d184;
        if (info != null) {
            // Clamps the day to at most 7: a server day of 9 becomes 7. Values of 7 or less pass
            // through unchanged, including 0.
            curDay = info.day>7?7:(int)info.day;
            int count = info.seven_day_target_rewards_list.Count;
            if (count > 0) {
                for (int i = 0; i < count; i++) {
                    seven_day_target_rewards_list day_info = info.seven_day_target_rewards_list[i];
                    // A reward id missing from config is logged and skipped, unlike unknown target
                    // ids, which get a new entry.
                    if (!allDayInfoDic.ContainsKey((int)day_info.rewards_id)) {
                        Utils.DebugLog("allDayInfoDic没有数据 = " + day_info.rewards_id);
                        continue;
                    }
                    allDayInfoDic[(int)day_info.rewards_id].Update(day_info);
                }
            }

            // This handler refreshes the red point but neither recomputes IsAllGet nor fires
            // OnRedPointUpdate.
            RefreshRedPoint();

            if (OnSevenTargetInfoUpdate != null) {
                OnSevenTargetInfoUpdate();
            }
        }
    }

    protected void S2C_GotEveryTargetInfo(Pt _info) {
        pt_seven_day_target_info_d183 info = _info as pt_seven_day_target_info_d183;
        if (info != null) {
            int count = info.seven_day_target_info_list.Count;
            if (count > 0) {
                for (int i = 0; i < count; i++) {
                    seven_day_target_info_list target_info = info.seven_day_target_info_list[i];
                    // An unknown id gets a new entry built from the packet and skips Update for
                    // this round.
                    if (!everyTargetInfoDic.ContainsKey((int)target_info.target_id)) {
                        everyTargetInfoDic[(int)target_info.target_id] = new SevenTargetInfo(target_info);
                        continue;
                    }
                    SevenTargetInfo targetInfo = everyTargetInfoDic[(int)target_info.target_id];
                    if (targetInfo != null) {
                        targetInfo.Update(target_info);
                    }
                }
                // Recomputed only when the list is non-empty. An empty packet changes nothing and
                // fires no callback.
                RefreshRedPoint();
                IsAllGet = IsTargetAllGet();

                if (OnRedPointUpdate != null) {
                    OnRedPointUpdate();
                }
            }
        }
    }

    protected void S2C_UpdateEveryTargetState(Pt _info) {
        pt_seven_day_target_status_f00b info = _info as pt_seven_day_target_status_f00b;
        if (info != null) {
            // Handles a single target's status. An unknown id is only logged, yet the red point
            // and IsAllGet are still recomputed afterwards.
            if (everyTargetInfoDic.ContainsKey((int)info.activitieid)) {
                everyTargetInfoDic[(int)info.activitieid].Update(info);
            }else {
                Utils.DebugLog("everyTargetInfoDic没有数据 = " + info.activitieid);
            }
            RefreshRedPoint();
            IsAllGet = IsTargetAllGet();
            if (OnRedPointUpdate != null) {
                OnRedPointUpdate();
            }
        }
    }

    protected void S2C_GotRewardInfo(Pt _info) {
        // Cleared before the type check, so a packet of another type still empties the previous
        // rewards.
        receiveRewardList.Clear();
        pt_seven_day_target_succeed_d185 info = _info as pt_seven_day_target_succeed_d185;
        if (info != null) {
            if (info.item_list.Count > 0) {
                for (int i = 0; i < info.item_list.Count; i++) {
                    int itemID = (int)info.item_list[i].item_id;
                    int num = (int)info.item_list[i].item_num;
                    int level = (int)info.item_list[i].item_lev;
                    EquipmentInfo einfo = new EquipmentInfo(itemID, num, EquipmentBelongTo.PREVIEW);
                    if (einfo != null) {
                        receiveRewardList.Add(einfo);
                    }
                }
            }
            // The popup needs at least one item and a current stage of type PlayGameStage.
            // Otherwise the list is filled but nothing is shown.
            if (receiveRewardList.Count != 0) {
                GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
                PlayGameStage gameStage = GameCenter.curGameStage as PlayGameStage;
                if (gameStage != null) {
                    gameStage.RandomBoxReward(receiveRewardList);
                }
            }
        }
    }

    #endregion

    #region Client2Server

    /// <summary>
    /// Each request here only sends a message. Any resulting state change arrives through the
    /// registered handlers.
    /// </summary>
    public void C2S_RequestTargetMainInfo() {
        pt_action_d002 info = new pt_action_d002() { action = 1276 };
        NetMsgMng.SendMsg(info);
    }

    public void C2S_RequestEveryTargetInfo() {
        pt_action_int_d003 info = new pt_action_int_d003() { action = 1275, data = 0 };
        NetMsgMng.SendMsg(info);
    }

    /// <summary>
    /// The id travels as ulong, so a negative id wraps to a large unsigned value.
    /// </summary>
    public void C2S_RequestTargetReward(int _id) {
        pt_action_int_d003 info = new pt_action_int_d003() { action = 1280, data = (ulong)_id };
        NetMsgMng.SendMsg(info);
    }



    /// <summary>
    /// Same packet shape as C2S_RequestTargetReward but a different action code.
    /// </summary>
    public void C2S_RequestEveryTargetReward(int _id) {
        pt_action_int_d003 info = new pt_action_int_d003() { action = 11011, data = (ulong)_id };
        NetMsgMng.SendMsg(info);
    }

    #endregion

    //下面这个函数会把所有七天目标小红点都查找一遍，如果程序效率有问题，应该想办法只查询分页按钮上的小红点。
    protected void RefreshRedPoint() {
        // Day entries are checked first. The first claimable day, or any target with RewardState
        // 1, adds the red point and returns early. The point is deleted only when nothing is
        // claimable. Example: all days claimed and one target in state 1 leaves the point on.
        foreach (TargetMainInfo minfo in allDayInfoDic.Values) {
            if (minfo.IsCanGet) {
                if (GameCenter.mainPlayerMng != null) {
                    GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.SevenTarget);
                }
                return;
            }
        }
        foreach (SevenTargetInfo tfo in everyTargetInfoDic.Values) {
            if (tfo.RewardState == 1) {
                if (GameCenter.mainPlayerMng != null) {
                    GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.SevenTarget);
                }
                return;
            }
        }
        if (GameCenter.mainPlayerMng != null) {
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.SevenTarget);
        }
    }

    /// <summary>
    /// True only when every day reports IsGeted and every target has RewardState 2. Empty
    /// dictionaries give true. One target still in state 1 gives false.
    /// </summary>
    private bool IsTargetAllGet()
    {
        foreach (TargetMainInfo minfo in allDayInfoDic.Values)
        {
            if (minfo.IsGeted==false )
            {              
                return false;
            }
        }
        
        foreach (SevenTargetInfo tfo in everyTargetInfoDic.Values)
        {
            if (tfo.RewardState != 2)
            {             
                return false;
            }
        }
      
        return true;
    }

    /// <summary>
    /// When the function is closed, it shows client message 163 and returns false, so callers can
    /// simply return.
    /// </summary>
    protected bool JugeIsFunOpen(int _systemID, int _tabID) {
        bool isOpen = GameCenter.mainPlayerMng.IsCanOpenFun((FunctionType)_systemID);
        if (!isOpen) {
            GameCenter.messageMng.AddClientMsg(163);
        }
        return isOpen;
    }


    /// <summary>
    /// Maps a function type and a sub-index to a window. Most cases first check that the function
    /// is open. Where a case tests sub-index values with if chains, an unmatched value opens
    /// nothing.
    /// </summary>
    public void ActionToUI(FunctionType _type, int _sysTwo) {
        switch (_type) {
            case FunctionType.Achievement:
                if (!JugeIsFunOpen(2, _sysTwo)) { return; }
                GameCenter.uIMng.SwitchToUI(GUIType.ACHIEVEMENT);
                break;
            case FunctionType.Bag:
                GameCenter.uIMng.SwitchToUI(GUIType.BACKPACK, SubGUIType.BAGPACK);
                break;
            case FunctionType.Forging:  //装备强化传奇之路
                if (!JugeIsFunOpen(6, _sysTwo)) { return; }
                // Opens no window when the player has no equipment, even for a valid sub-index.
                if (GameCenter.inventoryMng.EquipDictionary.Count == 0) {
                    return;
                }
                if (_sysTwo == 1) {
                    GameCenter.uIMng.SwitchToUI(GUIType.MAINPLAYER_EQUIPMENT, SubGUIType.EQUIEP);
                }
                if (_sysTwo == 2) {
                    GameCenter.uIMng.SwitchToUI(GUIType.MAINPLAYER_EQUIPMENT, SubGUIType.STRENG);
                }
                if (_sysTwo == 3) {
                    GameCenter.uIMng.SwitchToUI(GUIType.MAINPLAYER_EQUIPMENT, SubGUIType.STARUP);
                }
                if (_sysTwo == 4) {
                    GameCenter.uIMng.SwitchToUI(GUIType.MAINPLAYER_EQUIPMENT, SubGUIType.INLAY);
                }
                break;
            case FunctionType.Skill: //技能进化修行 
                if (!JugeIsFunOpen(7, _sysTwo)) { return; }
                if (_sysTwo == 1) {
                    GameCenter.uIMng.SwitchToUI(GUIType.SKILLUPGRADE, SubGUIType.SKILLUPGRUADE);
                }
                if (_sysTwo == 3) {
                    GameCenter.uIMng.SwitchToUI(GUIType.SKILLUPGRADE, SubGUIType.MASTERY);
                }
                break;
            case FunctionType.Entourage: //军团阵法培养
                if (!JugeIsFunOpen(9, _sysTwo)) {
                    return;
                }
                // With no active entourage, the random chest window opens instead of the entourage
                // screen.
                if (GameCenter.newentourageMng.CurActiveEntourageNum==0) {
                    GameCenter.randomChestMng.JacketPotOpenType = JacketPotType.RANDCHEST;
                    GameCenter.uIMng.SwitchToUI(GUIType.RANDCHEST);
                    return;
                }
                GameCenter.uIMng.SwitchToUI(GUIType.ENTOURAGE_MAIN);
                break;
            case FunctionType.Pet: //灵兽
                if (!JugeIsFunOpen(10, 1)) { return; }
                if (_sysTwo == 1) {
                    GameCenter.uIMng.SwitchToUI(GUIType.PET, SubGUIType.PETFOUDATION);
                }
                if (_sysTwo == 2) {
                    GameCenter.uIMng.SwitchToUI(GUIType.PET, SubGUIType.PETIMPROVEMENT);
                }
                break;
            case FunctionType.Mount: //坐骑灵兽
                if (!JugeIsFunOpen(11, 1)) { return; }
                if (_sysTwo == 1) {
                    GameCenter.uIMng.SwitchToUI(GUIType.MOUNT, SubGUIType.MOUNTCHANGE);
                }
                if (_sysTwo == 2) {
                    GameCenter.uIMng.SwitchToUI(GUIType.MOUNT, SubGUIType.MOUNTFEED);
                }
                if (_sysTwo == 3) {
                    GameCenter.uIMng.SwitchToUI(GUIType.MOUNT, SubGUIType.AWAKEN);
                }
                break;
            case FunctionType.Union: //军团副本
                if (!JugeIsFunOpen(14, _sysTwo)) { return; }
                // Non-members get client message 358 instead of the guild window.
                if (GameCenter.mainPlayerMng.MainPlayerInfo.IsJoinedGuild) {
                    GameCenter.uIMng.SwitchToUI(GUIType.GUILDMAIN, SubGUIType.GUILDDUNGEON);
                } else {
                    GameCenter.messageMng.AddClientMsg(358);
                }
                break;
            case FunctionType.Dragon: //龙图副本
                if (!JugeIsFunOpen(18, _sysTwo)) { return; }
                GameCenter.uIMng.SwitchToUI(GUIType.ChapterDungen);
                break;
            case FunctionType.Luck:
                if (!JugeIsFunOpen(22, _sysTwo)) { return; }
                GameCenter.randomChestMng.JacketPotOpenType = JacketPotType.RANDCHEST;
                GameCenter.uIMng.SwitchToUI(GUIType.RANDCHEST);
                break;
            case FunctionType.Activate:
                if (!JugeIsFunOpen(24, _sysTwo)) { return; }
                GameCenter.uIMng.SwitchToUI(GUIType.GROWBOOK, SubGUIType.ACTIVITYEVERYDAYS);
                break;
            case FunctionType.Arena:
                if (!JugeIsFunOpen(28, _sysTwo)) { return; }
                GameCenter.uIMng.SwitchToUI(GUIType.ARENE);
                break;
            // This case and the ones after it open their windows without an open-function check.
            case FunctionType.StrideArena:
                GameCenter.uIMng.SwitchToUI(GUIType.ARENE, SubGUIType.STRIDEARENA);   
                break;
            case FunctionType.Growhappy:
                GameCenter.uIMng.SwitchToUI(GUIType.GROWBOOK, SubGUIType.TREASUERBOOKSUBWND);
                break;
            case FunctionType.Title:
                if (_sysTwo == 1) {
                    GameCenter.uIMng.SwitchToUI(GUIType.PLAYERHEADICON, SubGUIType.TITLE);
                }
                break;
            case FunctionType.GuildDungeon:
                GameCenter.uIMng.SwitchToUI(GUIType.GUILDMAIN, SubGUIType.GUILDDUNGEON);
                break;
            case FunctionType.FittingRoom:
                GameCenter.uIMng.SwitchToUI(GUIType.FITTINGROOM,SubGUIType.CLOTH);
                break;
            default:
                break;
        }
    }
}
