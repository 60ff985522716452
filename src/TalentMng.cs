/*
 * Keeps the client's copy of talent state and lucky-draw results, fills it from two server
 * messages, and announces changes through Action events. CreateNew either builds a fresh instance
 * or resets the existing GameCenter.talentMng. Init subscribes the message handlers and backpack
 * updates, then asks the server for talent info. When talent info arrives, the effect list and red
 * point are rebuilt before OnTalentInfoEvent fires, so listeners see consistent data. The C2S
 * methods only send action requests, and any results come back through the S2C handlers.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

public class TalentMng
{
    public Action OnTalentInfoEvent;//天赋信息变更事件
    protected TalentInfo curTalentInfo;//当前天赋信息

    //天赋技能

    public Action OnSelectTalentSkillEvent;
    protected int curSelectTalentSkillId;

    public Action OnTalentLuckyRewardEvent;
    protected List<TalentEffectVal> talentSkillEffect = new List<TalentEffectVal>();//当前天赋技能效果
    protected List<int> curTalentLuckyRewardIdList = new List<int>();
    protected List<EquipmentInfo> curTalentLuckyRewardList = new List<EquipmentInfo>();

    public TalentMng() { }
    public static TalentMng CreateNew()
    {
        // A new instance is returned but not stored here, and its Init already sends the first
        // info request.
        if (GameCenter.talentMng == null)
        {
            TalentMng newTalentMng = new TalentMng();
            newTalentMng.Init();
            return newTalentMng;
        }
        else
        {
            // UnRegist must run before Init, or the OnBackpackUpdate subscription would be added a
            // second time and UpDateRedPoint would run twice per backpack update.
            GameCenter.talentMng.UnRegist();
            GameCenter.talentMng.Init();
            return GameCenter.talentMng;
        }
    }
    protected void Init()
    {
        MsgHander.Regist(57872, S2C_GetTalentInfo);
        MsgHander.Regist(57873, S2C_GetTalentLuckyRewardInfo);
        GameCenter.inventoryMng.OnBackpackUpdate += UpDateRedPoint;
        // The request is sent last, after the handlers are registered, so the reply has somewhere
        // to go.
        C2S_TalentInfo();
    }
    protected void UnRegist()
    {
        MsgHander.UnRegist(57872, S2C_GetTalentInfo);
        MsgHander.UnRegist(57873, S2C_GetTalentLuckyRewardInfo);
        GameCenter.inventoryMng.OnBackpackUpdate -= UpDateRedPoint;
    }
    public TalentInfo GetCurTalentInfo
    {
        get { return curTalentInfo; }
    }
    public int GetCurSelectTalentSkillId
    {
        get { return curSelectTalentSkillId; }
        // The event fires on every assignment, even when the same id is set again.
        set
        {
            curSelectTalentSkillId = value;
            if(OnSelectTalentSkillEvent != null)
            {
                OnSelectTalentSkillEvent();
            }
        }
    }

    protected void S2C_GetTalentInfo(Pt _pt)
    {
        if (_pt is pt_talent_info_e210 pt)
        {
            TalentData data = new TalentData(pt);
            // curTalentInfo is replaced first because InitTalentSkillEffect and UpDateRedPoint
            // both read it.
            curTalentInfo = new TalentInfo(data);
            InitTalentSkillEffect();
            UpDateRedPoint();
            if(OnTalentInfoEvent!= null)
            {
                OnTalentInfoEvent();
            }
        }
    }
    /// <summary>
    /// 获取天赋技能效果
    /// </summary>
    public List<TalentEffectVal> GetCurTalentSkillEffect
    {
        // Returns the live list, which is cleared and refilled in place, so a held reference sees
        // later updates.
        get { return talentSkillEffect; }
    }
    /// <summary>
    /// 初始化天赋技能效果
    /// </summary>
    private void InitTalentSkillEffect()
    {
        // Clearing first keeps effects from piling up across messages. Skills whose level entry
        // has talenteffectType 0 add nothing, so three skills with one such entry give two
        // effects.
        talentSkillEffect.Clear();
        for (int i = 0; i < curTalentInfo.GetCurSkillsList.Count; i++)
        {
            TalentLvRef talentLevel = ConfigMng.Instance.GetTalentLvRefTable(curTalentInfo.GetCurSkillsList[i].id, (int)curTalentInfo.GetCurSkillsList[i].lv);
            if(talentLevel.talenteffectType != 0)
            {
                talentSkillEffect.Add(new TalentEffectVal(talentLevel.talenteffectType, talentLevel.talenteffect));
            }
            
        }
    }

    /*
     * 红点标记:
     * 天赋总等级提升或天赋技能提升需满足下一阶升级要求
     * 天赋未解锁、天赋技能未满级、天赋技能可提升到下一级
     */
    private void UpDateRedPoint()
    {
        // Removing first and re-adding only on a match makes each call a full recompute.
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.Talent);
        // Backpack updates can call this before the first talent message, while the info is still
        // null, and then no red point is shown.
        if (GameCenter.talentMng.GetCurTalentInfo == null) //未解锁天赋
        {
            return;
        }
        // Looks up the next awaken level. If no row exists, both flags below stay false.
        AwakenRef talent = ConfigMng.Instance.GetTalentAwakenRefTable(GameCenter.talentMng.GetCurTalentInfo.GetCurAwakenLv + 1);
        // For example, a need of 5 items with 5 in the bag counts as enough.
        bool awakenMeterial = talent == null ? false : (ulong)talent.awakeningitems.count <= GameCenter.inventoryMng.GetNumberByID(talent.awakeningitems.eid);
        bool awakenTalent = talent == null ? false : (GameCenter.talentMng.GetCurTalentInfo.GetCurTotalLv >= talent.talent);
        if (awakenMeterial && awakenTalent)
        {
            GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.Talent);
            return;
        }
        // Reached only when awakening is not ready. The first skill that can be raised sets the
        // red point and ends the scan.
        for (int i = 0; i < curTalentInfo.GetCurSkillsList.Count; i++)
        {
            TalentLvRef curTalent = ConfigMng.Instance.GetTalentLvRefTable(curTalentInfo.GetCurSkillsList[i].id, (int)curTalentInfo.GetCurSkillsList[i].lv);
            bool awakenTalentNumber = (ulong)curTalent.talentnum.count <= GameCenter.inventoryMng.GetNumberByID(curTalent.talentnum.eid);
            // A skill already at its max level is skipped even when its items are in the bag.
            bool isMaxLv = (int)curTalentInfo.GetCurSkillsList[i].lv >= ConfigMng.Instance.GetTalentTypeMaxLv(curTalentInfo.GetCurSkillsList[i].id);
            if (awakenTalentNumber && !isMaxLv)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.Talent);
                break;
            }
        }
    }

    //天赋幸运大抽奖
    public List<int> GetTalentLuckyRewardIdList
    {
        get { return curTalentLuckyRewardIdList; }
    }
    public List<EquipmentInfo> GetTalentLuckyRewardList
    {
        get { return curTalentLuckyRewardList; }
    }

    protected void S2C_GetTalentLuckyRewardInfo(Pt _pt)
    {
        if(_pt is pt_talent_draw_e211 pt)
        {
            // Both lists are rebuilt from the message on their own, so their lengths come
            // separately from draw_id and items.
            curTalentLuckyRewardIdList.Clear();
            curTalentLuckyRewardList.Clear();
            for (int i = 0; i < pt.draw_id.Count; i++)
            {
                curTalentLuckyRewardIdList.Add((int)pt.draw_id[i]);
            }
            for (int i = 0; i < pt.items.Count; i++)
            {
                curTalentLuckyRewardList.Add(new EquipmentInfo((int)pt.items[i].item_id, (int)pt.items[i].item_num, EquipmentBelongTo.PREVIEW, (int)pt.items[i].item_lev));
            }
            if(OnTalentLuckyRewardEvent!=null)
            {
                OnTalentLuckyRewardEvent();
            }
        }
    }

    public void C2S_TalentInfo()
    {
        pt_action_d002 pt = new pt_action_d002()
        {
            action = 10090,
        };
        NetMsgMng.SendMsg(pt);
    }
    /// <summary>
    /// 升级天赋
    /// </summary>
    /// <param name="_id">天赋技能id</param>
    public void C2S_AskTalentUpSkill(int _id)
    {
        pt_action_int_d003 pt = new pt_action_int_d003()
        {
            action = 10091,
            data = (UInt64)_id
        };
        NetMsgMng.SendMsg(pt);
    }
    public void C2S_AskTalentUpAwaken()
    {
        pt_action_d002 pt = new pt_action_d002()
        {
            action = 10092,
        };
        NetMsgMng.SendMsg(pt);
    }
    //天赋幸运大抽奖 1:抽发金锤子 2:连续单抽5次金锤子 3:连续单抽10次金锤子 4:一键抽取金锤子
    public void C2S_AskTalentDraw(int _type)
    {
        // _type is sent as given, with no client-side check against the four listed modes.
        pt_action_int_d003 pt = new pt_action_int_d003()
        {
            action = 10093,
            data = (UInt64)_type
        };
        NetMsgMng.SendMsg(pt);
    }
}
