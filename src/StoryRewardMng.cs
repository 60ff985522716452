/*
 * Client side of function rewards, function notices, the word-collection exchange and the world
 * level. Init registers one handler per server message id, and each handler casts the packet,
 * stores its data and raises the matching Action so the UI can redraw. The C2S methods only send
 * requests tagged with action codes 17030 to 17035; the answers arrive later through the handlers.
 * CreateNew reuses an existing instance by unregistering and clearing it, then registering again.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 功能奖励（完成任务领取功能奖励）、功能预告、集字兑换活动与世界等级
/// </summary>
public class StoryRewardMng
{
    /// <summary>
    /// 各种功能奖励的当前一步，键为种类（配置的sort，见 StoryRewardType）
    /// </summary>
    public Dictionary<int, FunctionRewardInfo> functionDic = new Dictionary<int, FunctionRewardInfo>();

    /// <summary>
    /// 当前功能预告，没有时为null
    /// </summary>
    public FunctionNoticeRef curFunctionNoticeRef = null;

    /// <summary>
    /// 当前功能预告的状态：0未达成，1可领取（FunctionState.OpenState），2全部领完（FunctionState.ClearState）
    /// </summary>
    public int isFunctionNoticeState = (int)FunctionState.ClearState;

    /// <summary>
    /// 集字兑换活动，没有收到时为null
    /// </summary>
    public pt_gm_act_literature_collection_f055 curExchangeInfo = null;

    /// <summary>
    /// 世界等级与今天是否已领世界等级奖励
    /// </summary>
    protected int worldLevel = 0;
    protected bool worldLevRewarded = false;

    /// <summary>
    /// OnFunctionTipUpdate follows a function step update and OnFunctionUpdate follows a notice
    /// update. Listeners read the public fields after the call.
    /// </summary>
    public Action OnFunctionTipUpdate;
    public Action OnFunctionUpdate;
    public Action OnExchangeRewardUpdate;

    public static StoryRewardMng CreateNew(MainPlayerMng _main)
    {
        // On first creation, a fresh instance registers its handlers.
        if (_main.storyRewardMng == null)
        {
            StoryRewardMng mng = new StoryRewardMng();
            mng.Init();
            return mng;
        }
        // UnRegist both removes the handlers and resets all stored state, so the reused instance
        // starts empty before Init registers the handlers again.
        _main.storyRewardMng.UnRegist();
        _main.storyRewardMng.Init();
        return _main.storyRewardMng;
    }

    /// <summary>
    /// The handler ids are 0xF00A for function steps, 0xF003 for the notice, 0xF055 for the
    /// exchange and 0xF03C for the world level. UnRegist must use the same ids and methods to
    /// remove them.
    /// </summary>
    protected void Init()
    {
        MsgHander.Regist(0xF00A, S2C_FunctionInfo);
        MsgHander.Regist(0xF003, S2C_FunctionNoticeInfo);
        MsgHander.Regist(0xF055, S2C_ExchangeInfo);
        MsgHander.Regist(0xF03C, S2C_WorldLevInfo);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xF00A, S2C_FunctionInfo);
        MsgHander.UnRegist(0xF003, S2C_FunctionNoticeInfo);
        MsgHander.UnRegist(0xF055, S2C_ExchangeInfo);
        MsgHander.UnRegist(0xF03C, S2C_WorldLevInfo);
        // These are reset to the same values as a new instance, so the notice state goes back to
        // ClearState.
        functionDic.Clear();
        curFunctionNoticeRef = null;
        isFunctionNoticeState = (int)FunctionState.ClearState;
        curExchangeInfo = null;
        worldLevel = 0;
        worldLevRewarded = false;
    }

    #region S2C
    /// <summary>
    /// 一种功能奖励的当前一步（sort、step、任务完成数、状态）
    /// </summary>
    protected void S2C_FunctionInfo(Pt _pt)
    {
        pt_task_step_info_f00a pt = _pt as pt_task_step_info_f00a;
        // Packets of another type are ignored, here and in the other handlers.
        if (pt == null) return;
        // Keyed by sort, so a new step replaces the previous one of the same kind.
        functionDic[(int)pt.sort] = new FunctionRewardInfo(pt);
        if (OnFunctionTipUpdate != null)
            OnFunctionTipUpdate();
    }

    /// <summary>
    /// 当前功能预告：chapter 为预告id（0表示没有），step 为状态
    /// </summary>
    protected void S2C_FunctionNoticeInfo(Pt _pt)
    {
        pt_story_show_f003 pt = _pt as pt_story_show_f003;
        if (pt == null) return;
        curFunctionNoticeRef = ConfigMng.Instance.GetFunctionNoticeRef((int)pt.chapter);
        // If the config has no notice for the chapter, for example chapter 0, the state is forced
        // to ClearState whatever step says.
        isFunctionNoticeState = curFunctionNoticeRef == null ? (int)FunctionState.ClearState : (int)pt.step;
        if (OnFunctionUpdate != null)
            OnFunctionUpdate();
    }

    protected void S2C_ExchangeInfo(Pt _pt)
    {
        pt_gm_act_literature_collection_f055 pt = _pt as pt_gm_act_literature_collection_f055;
        if (pt == null) return;
        // The packet object itself is stored.
        curExchangeInfo = pt;
        if (OnExchangeRewardUpdate != null)
            OnExchangeRewardUpdate();
    }

    protected void S2C_WorldLevInfo(Pt _pt)
    {
        pt_worldlevel_info_f03c pt = _pt as pt_worldlevel_info_f03c;
        if (pt == null) return;
        worldLevel = (int)pt.world_level;
        // Any non-zero is_reward counts as rewarded, and this handler raises no event.
        worldLevRewarded = pt.is_reward != 0;
    }
    #endregion

    #region C2S
    /// <summary>
    /// 请求所有功能奖励的进度
    /// </summary>
    public void C2S_AskFunctionInfo()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 17030 });
    }

    /// <summary>
    /// 领取一种功能奖励（配置的sort）当前一步的奖励
    /// </summary>
    public void C2S_AskFunctionReward(int _sort)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 17031, data = (ulong)_sort });
    }

    /// <summary>
    /// 请求当前功能预告
    /// </summary>
    public void C2S_AskFunctionNoticeInfo()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 17032 });
    }

    /// <summary>
    /// 领取功能预告的奖励
    /// </summary>
    public void C2S_AskFunctionNoticeReward(int _id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 17033, data = (ulong)_id });
    }

    /// <summary>
    /// 集字兑换一次
    /// </summary>
    public void C2S_AskExchangeReward(uint _taskId)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 17034, data = _taskId });
    }

    /// <summary>
    /// 请求世界等级
    /// </summary>
    public void C2S_AskWorldLevInfo()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 17035 });
    }
    #endregion
}
