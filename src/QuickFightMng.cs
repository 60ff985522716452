/*
 * Keeps the quick-fight counts and the rewards of one quick fight from packet 0xC101, and raises
 * OnUpdateEvent after each update; C2S_ReqSystemList asks the server to send that data or to
 * perform a fight. CreateNew builds the manager once and afterwards resets the existing GameCenter
 * instance, unregistering its handler before registering it again so the handler is held only
 * once.
 */
using System;
using st.net.NetBase;

/// <summary>
/// 快速战斗（花钻石立刻拿一段离线挂机收益）
/// </summary>
public class QuickFightMng
{
    /// <summary>
    /// 每日最大次数
    /// </summary>
    public int maxTimes;
    /// <summary>
    /// 今天已用次数
    /// </summary>
    public int remaindNum;
    /// <summary>
    /// 额外次数
    /// </summary>
    public int extraTime;
    /// <summary>
    /// 基础次数
    /// </summary>
    public int defaultTime;
    /// <summary>
    /// 下一次的钻石价格（界面按价格表写入）
    /// </summary>
    public int masonryNum;
    public uint labAwardExpNum;
    public uint labAwardCoinNum;
    public uint labMatrielNum;
    public int labAwardItemNum;
    /// <summary>
    /// 是否由快速战斗打开了离线收益界面
    /// </summary>
    public bool IsOpenOffline = false;

    public Action OnUpdateEvent;

    public static QuickFightMng CreateNew()
    {
        if (GameCenter.quickFightMng == null)
        {
            QuickFightMng mng = new QuickFightMng();
            mng.Init();
            return mng;
        }
        GameCenter.quickFightMng.UnRegist();
        GameCenter.quickFightMng.Init();
        return GameCenter.quickFightMng;
    }

    protected void Init()
    {
        MsgHander.Regist(0xC101, S2C_QuickFightInfo);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xC101, S2C_QuickFightInfo);
        // Every count and reward is cleared so that stale values do not survive a reset.
        maxTimes = remaindNum = extraTime = defaultTime = masonryNum = labAwardItemNum = 0;
        labAwardExpNum = labAwardCoinNum = labMatrielNum = 0;
        IsOpenOffline = false;
    }

    /// <summary>
    /// 次数与一次快速战斗的收益
    /// </summary>
    protected void S2C_QuickFightInfo(Pt _pt)
    {
        pt_update_quick_fight_info_c101 pt = _pt as pt_update_quick_fight_info_c101;
        if (pt == null) return;
        maxTimes = pt.max_times;
        // With max_times 10 and surplus_times 3 this gives 7 used; with forever_times 2 the base
        // count is 8.
        remaindNum = pt.max_times - pt.surplus_times;
        extraTime = pt.forever_times;
        defaultTime = pt.max_times - pt.forever_times;
        labAwardExpNum = pt.reward_exp;
        labAwardCoinNum = pt.reward_copper;
        labMatrielNum = pt.reward_res;
        labAwardItemNum = 0;
        // Counts are added up across all reward item entries, so two entries of 3 and 5 give 8.
        for (int i = 0; i < pt.reward_item.Count; i++)
        {
            labAwardItemNum += (int)pt.reward_item[i].item_num;
        }
        if (OnUpdateEvent != null)
            OnUpdateEvent();
    }

    /// <summary>
    /// _type 1 查询次数与收益，2 进行一次快速战斗
    /// </summary>
    public void C2S_ReqSystemList(uint _type)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 16061, data = _type });
    }
}
