/*
 * Keeps the player's current treasure dig point from packet 0xD130 and asks the server for the dig
 * reward. CreateNew reuses the instance already held by MainPlayerMng, unregistering its handler
 * and clearing the dig point before registering again, so a repeated CreateNew leaves that
 * instance with one registration.
 */
using System;
using st.net.NetBase;

/// <summary>
/// 宝箱寻宝（考古）：当前寻宝点与进度
/// </summary>
public class SearchTreasureMng
{
    /// <summary>
    /// 当前寻宝点，没有时为null
    /// </summary>
    public SearchTreasureInfo curAdventureInfo = null;

    public Action UpdataSearchTreasureInfoEvent;

    public static SearchTreasureMng CreateNew(MainPlayerMng _main)
    {
        if (_main.searchTreasureMng == null)
        {
            SearchTreasureMng mng = new SearchTreasureMng();
            mng.Init();
            return mng;
        }
        _main.searchTreasureMng.UnRegist();
        _main.searchTreasureMng.Init();
        return _main.searchTreasureMng;
    }

    protected void Init()
    {
        MsgHander.Regist(0xD130, S2C_SearchTreasureInfo);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD130, S2C_SearchTreasureInfo);
        curAdventureInfo = null;
    }

    /// <summary>
    /// 寻宝点、已挖次数、倍数刷新次数与是否刷新成功
    /// </summary>
    protected void S2C_SearchTreasureInfo(Pt _pt)
    {
        pt_archaeology_d130 pt = _pt as pt_archaeology_d130;
        if (pt == null) return;
        // An id of 0 means there is no dig point and clears it; otherwise a new info is built from
        // the dig point, dig count, player profession and multiplier refresh count and success.
        // Listeners are told in either case.
        curAdventureInfo = pt.archaeology_id == 0 ? null : new SearchTreasureInfo((int)pt.archaeology_id, (int)pt.archaeology_time,
            GameCenter.mainPlayerMng.MainPlayerInfo.Prof, (int)pt.add_rewards_time, (int)pt.add_rewards_succeed);
        if (UpdataSearchTreasureInfoEvent != null)
            UpdataSearchTreasureInfoEvent();
    }

    /// <summary>
    /// 挖宝读条结束，领取本次寻宝奖励
    /// </summary>
    public void C2S_AskSearchTreasureReward()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 16081 });
    }
}
