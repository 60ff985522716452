/*
 * Keeps three reward lists built from config tables (hero star, equipment improvement and fighting
 * power) and updates their states from server messages. Init fills the lists, then registers the
 * handlers. State messages overwrite each listed id's state and raise the matching update event.
 * The claim reply marks one id as fetched, using sort to pick the list. CreateNew on an existing
 * instance clears the lists and handlers first, so Init rebuilds the lists rather than appending
 * to them.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 开服奖励活动：佣兵升星、装备提升、战力冲刺。奖励档位来自配置，领取状态来自服务端
/// </summary>
public class CommonHeroEquipMng
{
    /// <summary>
    /// pt_equip_and_entourage_succeed_d16c 的 sort
    /// </summary>
    protected const int SORT_HERO = 1;
    protected const int SORT_EQUIP = 2;
    protected const int SORT_GS = 3;

    /// <summary>
    /// Filled in the order the config table enumerates; the server messages change states only,
    /// never membership.
    /// </summary>
    public List<HeroAwakeRewardInfo> heroAwakeInfoList = new List<HeroAwakeRewardInfo>();
    public List<EquipImpRewardInfo> equipImpInfoList = new List<EquipImpRewardInfo>();
    public List<GSRewardInfo> gsRewardInfoList = new List<GSRewardInfo>();

    public Action OnHeroAwakeUpdate;
    public Action OnEquipImpUpdate;
    public Action OnGSRewardUpdate;
    public Action OnReceiveHeroUpdate;
    public Action OnReceiveEquipeUpdate;
    public Action OnReceiveGSUpdate;

    /// <summary>
    /// 活动剩余秒数（开服活动的总剩余时间）
    /// </summary>
    public int ActivitiesTimes
    {
        get { return GameCenter.openServiceMng.OpenServiceWholeTimes; }
    }

    public static CommonHeroEquipMng CreateNew()
    {
        if (GameCenter.commonHeroEquipMng == null)
        {
            CommonHeroEquipMng mng = new CommonHeroEquipMng();
            mng.Init();
            return mng;
        }
        GameCenter.commonHeroEquipMng.UnRegist();
        GameCenter.commonHeroEquipMng.Init();
        return GameCenter.commonHeroEquipMng;
    }

    protected void Init()
    {
        foreach (HeroStarRewardRef data in ConfigMng.Instance.GetHeroStarRewardRefTable().Values)
        {
            heroAwakeInfoList.Add(new HeroAwakeRewardInfo(data));
        }
        foreach (EquipImpRewardRef data in ConfigMng.Instance.GetEquipImpRewardRefTable().Values)
        {
            equipImpInfoList.Add(new EquipImpRewardInfo(data));
        }
        foreach (GSRewardRef data in ConfigMng.Instance.GetGSRewardRefTable().Values)
        {
            gsRewardInfoList.Add(new GSRewardInfo(data));
        }
        MsgHander.Regist(0xD16A, S2C_HeroStarInfo);
        MsgHander.Regist(0xD16B, S2C_EquipImpInfo);
        MsgHander.Regist(0xE123, S2C_GsRewardInfo);
        MsgHander.Regist(0xD16C, S2C_RewardGot);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD16A, S2C_HeroStarInfo);
        MsgHander.UnRegist(0xD16B, S2C_EquipImpInfo);
        MsgHander.UnRegist(0xE123, S2C_GsRewardInfo);
        MsgHander.UnRegist(0xD16C, S2C_RewardGot);
        heroAwakeInfoList.Clear();
        equipImpInfoList.Clear();
        gsRewardInfoList.Clear();
    }

    /// <summary>
    /// 列表当前顺序中第一个可领取项的序号（从1起），没有时为0
    /// </summary>
    public int UpdateFirstRewardCanGet(RewardSystemType _type)
    {
        // FindIndex returns -1 when nothing matches, so adding 1 gives 0 for none and a 1-based
        // position otherwise: a match at index 2 returns 3. The position follows the list's
        // current order, so sorting the list changes it.
        switch (_type)
        {
            case RewardSystemType.HeroAwake:
                return heroAwakeInfoList.FindIndex(x => x.RewardState == RewardState.CanGet) + 1;
            case RewardSystemType.EquipImp:
                return equipImpInfoList.FindIndex(x => x.RewardState == RewardState.CanGet) + 1;
            case RewardSystemType.Gs:
                // Fighting-power tiers do not rely on a CanGet state: a tier counts when it is not
                // yet fetched and its GS is at most the player's current fighting value.
                return gsRewardInfoList.FindIndex(x => x.RewardState != RewardState.IsGoted && x.GS <= GameCenter.mainPlayerMng.MainPlayerInfo.CurFightVal) + 1;
        }
        return 0;
    }

    protected static void SetState<T>(List<T> _list, int _id, RewardState _state) where T : CommonRewardInfoBase
    {
        // Ids missing from the list are ignored, so a server id absent from config changes
        // nothing.
        T info = _list.Find(x => x.ID == _id);
        if (info != null)
            info.RewardState = _state;
    }

    #region S2C
    protected void S2C_HeroStarInfo(Pt _pt)
    {
        pt_entourage_star_rewards_d16a pt = _pt as pt_entourage_star_rewards_d16a;
        if (pt == null) return;
        for (int i = 0; i < pt.entourage_star_rewards_list.Count; i++)
        {
            // The server's state number is cast straight to RewardState. Ids not named in the
            // message keep their previous state.
            SetState(heroAwakeInfoList, (int)pt.entourage_star_rewards_list[i].id, (RewardState)pt.entourage_star_rewards_list[i].state);
        }
        if (OnHeroAwakeUpdate != null)
            OnHeroAwakeUpdate();
    }

    protected void S2C_EquipImpInfo(Pt _pt)
    {
        pt_equip_rewards_d16b pt = _pt as pt_equip_rewards_d16b;
        if (pt == null) return;
        for (int i = 0; i < pt.equip_rewards_list.Count; i++)
        {
            SetState(equipImpInfoList, (int)pt.equip_rewards_list[i].id, (RewardState)pt.equip_rewards_list[i].state);
        }
        if (OnEquipImpUpdate != null)
            OnEquipImpUpdate();
    }

    protected void S2C_GsRewardInfo(Pt _pt)
    {
        pt_ret_gs_rewards_e123 pt = _pt as pt_ret_gs_rewards_e123;
        if (pt == null) return;
        for (int i = 0; i < pt.gs_rewards.Count; i++)
        {
            SetState(gsRewardInfoList, (int)pt.gs_rewards[i].id, (RewardState)pt.gs_rewards[i].state);
        }
        if (OnGSRewardUpdate != null)
            OnGSRewardUpdate();
    }

    /// <summary>
    /// 领取成功：sort 为奖励系统（1升星，2装备，3战力），id 为领取的档位
    /// </summary>
    protected void S2C_RewardGot(Pt _pt)
    {
        pt_equip_and_entourage_succeed_d16c pt = _pt as pt_equip_and_entourage_succeed_d16c;
        if (pt == null) return;
        // A sort value other than 1, 2 or 3 matches no case and raises no event.
        switch ((int)pt.sort)
        {
            case SORT_HERO:
                SetState(heroAwakeInfoList, (int)pt.id, RewardState.IsGoted);
                if (OnReceiveHeroUpdate != null)
                    OnReceiveHeroUpdate();
                break;
            case SORT_EQUIP:
                SetState(equipImpInfoList, (int)pt.id, RewardState.IsGoted);
                if (OnReceiveEquipeUpdate != null)
                    OnReceiveEquipeUpdate();
                break;
            case SORT_GS:
                SetState(gsRewardInfoList, (int)pt.id, RewardState.IsGoted);
                if (OnReceiveGSUpdate != null)
                    OnReceiveGSUpdate();
                break;
        }
    }
    #endregion

    #region C2S
    public void C2S_ReqHeroStarInfo()
    {
        // The three info requests use action codes 17050 to 17052. The claim requests below use
        // 17053 to 17055 and pass the tier id as data.
        NetMsgMng.SendMsg(new pt_action_d002() { action = 17050 });
    }

    public void C2S_ReqEquipImpInfo()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 17051 });
    }

    public void C2S_ReqGsRewardInfo()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 17052 });
    }

    public void C2S_AskGetHeroStarReward(int _id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 17053, data = (ulong)_id });
    }

    public void C2S_AskGetEquipImpReward(int _id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 17054, data = (ulong)_id });
    }

    public void C2S_AskGetGsReward(int _id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 17055, data = (ulong)_id });
    }
    #endregion
}
