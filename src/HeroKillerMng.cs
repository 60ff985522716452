/*
 * Holds the hero hunt's stages, built from config, and their kill state, updated from two server
 * messages. For an existing manager, CreateNew first removes its handlers and clears it, then
 * builds it again. The killed-stages message sets each stage Dead or alive and recomputes
 * CurProcess. The kill-result message stores the drops, marks the current stage Dead when there
 * are drops, and opens the continue window. Events tell the UI which stage changed and when server
 * data arrived.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 英雄猎杀：按配置逐关击杀怪物。本轮已击杀的关来自服务端，剩余次数是猎杀副本的免费次数
/// </summary>
public class HeroKillerMng
{
    /// <summary>
    /// 所有关卡，键为关卡id
    /// </summary>
    public Dictionary<int, HeroKillerInfo> infoDic = new Dictionary<int, HeroKillerInfo>();

    /// <summary>
    /// 最近一次打完一关得到的奖励
    /// </summary>
    public List<EquipmentInfo> rewardList = new List<EquipmentInfo>();

    /// <summary>
    /// 当前关卡id：本轮第一个没有击杀的关（全部击杀时为最后一关）；打完一关后到继续之前仍是刚打的那关
    /// </summary>
    public int CurProcess = 0;

    /// <summary>
    /// 前往击杀（打开关卡详情）
    /// </summary>
    public Action<HeroKillerInfo> GoToKillMonsterEvent;
    public Action GetServerDataEvent;
    /// <summary>
    /// 一关的状态变了，参数为关卡id
    /// </summary>
    public Action<int> InitMonsterSuccessEvent;

    public static HeroKillerMng CreateNew(MainPlayerMng _main)
    {
        if (_main.heroKillerMng == null)
        {
            HeroKillerMng mng = new HeroKillerMng();
            mng.Init();
            return mng;
        }
        _main.heroKillerMng.UnRegist();
        _main.heroKillerMng.Init();
        return _main.heroKillerMng;
    }

    protected void Init()
    {
        foreach (HerosChallengeRef data in ConfigMng.Instance.GetHerosChallengeRefTable().Values)
        {
            infoDic[data.id] = new HeroKillerInfo(data);
        }
        // No server state exists yet, so every stage is alive and CurProcess becomes the lowest
        // stage id.
        CurProcess = FirstNotKilled();
        MsgHander.Regist(0xD416, S2C_KilledMonsters);
        MsgHander.Regist(0xE118, S2C_KillResult);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD416, S2C_KilledMonsters);
        MsgHander.UnRegist(0xE118, S2C_KillResult);
        infoDic.Clear();
        rewardList.Clear();
        CurProcess = 0;
    }

    /// <summary>
    /// 猎杀副本的次数信息（免费次数按副本id记在副本管理里）
    /// </summary>
    protected DungeonInfo KillerDungeon
    {
        get
        {
            HeroKillerInfo info;
            // Returns null when CurProcess is not a known stage, e.g. 0 when config has no stages.
            // RemainReloadTimes then shows "0" and RemainTimesIsEnough is false.
            if (!infoDic.TryGetValue(CurProcess, out info))
                return null;
            return GameCenter.dungeonMng.GetDungeonInfoById(info.DungeonID);
        }
    }

    /// <summary>
    /// 今天还能重新开始（重置）的次数
    /// </summary>
    public string RemainReloadTimes
    {
        get { return KillerDungeon == null ? "0" : KillerDungeon.DGFreeNum.ToString(); }
    }

    public bool RemainTimesIsEnough
    {
        get { return KillerDungeon != null && KillerDungeon.DGFreeNum > 0; }
    }

    /// <summary>
    /// 本轮进度：已击杀/总关数
    /// </summary>
    public string ChallengeProcess
    {
        get
        {
            int killed = 0;
            foreach (HeroKillerInfo info in infoDic.Values)
            {
                if (info.monsterState == HeroKillerInfo.MonsterState.Dead)
                    killed++;
            }
            return killed + "/" + infoDic.Count;
        }
    }

    protected int FirstNotKilled()
    {
        // Ids are sorted so the result is the lowest id still alive, not the first in dictionary
        // order. E.g. ids 1, 2, 3 with 1 and 2 dead give 3, all dead also give 3, and no stages
        // give 0.
        List<int> ids = new List<int>(infoDic.Keys);
        ids.Sort();
        for (int i = 0; i < ids.Count; i++)
        {
            if (infoDic[ids[i]].monsterState != HeroKillerInfo.MonsterState.Dead)
                return ids[i];
        }
        return ids.Count > 0 ? ids[ids.Count - 1] : 0;
    }

    /// <summary>
    /// 点击地图上的怪物：打开它的详情
    /// </summary>
    public void GoToKillMonster(HeroKillerInfo _info)
    {
        if (_info == null) return;
        if (GoToKillMonsterEvent != null)
            GoToKillMonsterEvent(_info);
    }

    /// <summary>
    /// 打开猎杀商店
    /// </summary>
    public void OpenShop()
    {
        GameCenter.uIMng.SwitchToUI(GUIType.DUNGEONSTORE);
    }

    #region S2C
    /// <summary>
    /// 本轮已击杀的关卡id
    /// </summary>
    protected void S2C_KilledMonsters(Pt _pt)
    {
        pt_join_hero_challenge_d416 pt = _pt as pt_join_hero_challenge_d416;
        if (pt == null) return;
        foreach (HeroKillerInfo info in infoDic.Values)
        {
            // A stage is Dead exactly when its id is in the server's list, so stages missing from
            // the list return to alive. The event fires only for stages whose state changed.
            HeroKillerInfo.MonsterState state = pt.hero_challenge_id_list.Contains((uint)info.LocalID) ? HeroKillerInfo.MonsterState.Dead : HeroKillerInfo.MonsterState.NoOneKillMe;
            if (info.monsterState != state)
            {
                info.monsterState = state;
                if (InitMonsterSuccessEvent != null)
                    InitMonsterSuccessEvent(info.LocalID);
            }
        }
        // Recomputed after the states are applied, so GetServerDataEvent listeners see the new
        // current stage.
        CurProcess = FirstNotKilled();
        if (GetServerDataEvent != null)
            GetServerDataEvent();
    }

    /// <summary>
    /// 当前关打完：有掉落即击杀成功。弹出继续界面，继续之前当前关不变
    /// </summary>
    protected void S2C_KillResult(Pt _pt)
    {
        pt_req_continue_hc_e118 pt = _pt as pt_req_continue_hc_e118;
        if (pt == null) return;
        // Replaces the previous result's rewards. Each drop's type and count becomes a preview
        // item.
        rewardList.Clear();
        for (int i = 0; i < pt.drops.Count; i++)
        {
            rewardList.Add(new EquipmentInfo((int)pt.drops[i].type, (int)pt.drops[i].num, EquipmentBelongTo.PREVIEW));
        }
        HeroKillerInfo info;
        // With no drops nothing is marked. CurProcess is not advanced here, so it stays on the
        // stage just fought until the next killed-stages message recomputes it.
        if (pt.drops.Count > 0 && infoDic.TryGetValue(CurProcess, out info))
        {
            info.monsterState = HeroKillerInfo.MonsterState.Dead;
            if (InitMonsterSuccessEvent != null)
                InitMonsterSuccessEvent(CurProcess);
        }
        GameCenter.uIMng.GenGUI(GUIType.HEROKILLERCONTINUE, true);
    }
    #endregion

    #region C2S
    /// <summary>
    /// 请求本轮已击杀的关卡
    /// </summary>
    public void C2S_AskMonsterData()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 17020 });
    }

    /// <summary>
    /// 进入关卡的猎杀副本（详情界面的前往按钮）
    /// </summary>
    public void S2C_GoToKillMonster(HeroKillerInfo _info)
    {
        if (_info == null) return;
        // Sends the stage's config id as data. A null stage sends nothing.
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 17021, data = (ulong)_info.LocalID });
    }

    /// <summary>
    /// 重新开始一轮（消耗一次次数）
    /// </summary>
    public void C2S_Reload()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 17022 });
    }

    /// <summary>
    /// 打完一关后继续下一关
    /// </summary>
    public void C2S_AskContinueKill()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 17023 });
    }
    #endregion
}
