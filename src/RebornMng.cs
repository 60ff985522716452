/*
 * Tracks today's revive count and the death-window countdown from server replies, and opens the
 * death window when a dungeon death notice arrives. Revive countdown seconds are forwarded to
 * listeners without being stored. The two requests only send action messages, and results come
 * back through the registered handlers. CreateNew on an existing instance unregisters and
 * re-registers all three handlers, and Init zeroes both counters.
 */
using System;
using st.net.NetBase;

/// <summary>
/// 复活管理
/// </summary>
public class RebornMng
{
    #region 事件

    /// <summary>
    /// 复活次数/倒计时更新
    /// </summary>
    public Action OnGetRebornTimesEvent;
    /// <summary>
    /// 玩家复活倒计时(秒)
    /// </summary>
    public Action<int> OnGetReliveTimeUpdate;

    #endregion

    #region 字段

    protected int rebornTimes = 0;
    protected int countDown = 0;

    #endregion

    #region 属性

    /// <summary>
    /// 今天已复活次数
    /// </summary>
    public int RebornTimes
    {
        get { return rebornTimes; }
    }

    /// <summary>
    /// 死亡窗口自动结算的倒计时(秒)
    /// </summary>
    public int CountDown
    {
        get { return countDown; }
    }

    #endregion

    #region 构造

    public static RebornMng CreateNew(MainPlayerMng _main)
    {
        if (_main.rebornMng == null)
        {
            RebornMng rebornMng = new RebornMng();
            rebornMng.Init();
            return rebornMng;
        }
        // UnRegist leaves the counters alone; the following Init is what zeroes them.
        _main.rebornMng.UnRegist();
        _main.rebornMng.Init();
        return _main.rebornMng;
    }

    protected void Init()
    {
        //53767 d207 复活次数
        MsgHander.Regist(0xD207, S2C_GotRebornTimes);
        //53826 d242 通知副本选择是原地复活还是回城
        MsgHander.Regist(0xD242, S2C_NoticeRevive);
        //61739 f12b 复活倒计时
        MsgHander.Regist(0xF12B, S2C_ReviveNotify);
        rebornTimes = 0;
        countDown = 0;
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD207, S2C_GotRebornTimes);
        MsgHander.UnRegist(0xD242, S2C_NoticeRevive);
        MsgHander.UnRegist(0xF12B, S2C_ReviveNotify);
    }

    #endregion

    #region S2C

    /// <summary>
    /// Both fields are overwritten together before OnGetRebornTimesEvent fires, so listeners read a
    /// count and countdown from the same packet.
    /// </summary>
    protected void S2C_GotRebornTimes(Pt _info)
    {
        pt_revive_times_d207 pt = _info as pt_revive_times_d207;
        if (pt != null)
        {
            rebornTimes = (int)pt.times;
            countDown = (int)pt.countdown;
            if (OnGetRebornTimesEvent != null)
            {
                OnGetRebornTimesEvent();
            }
        }
    }

    /// <summary>
    /// 主角在副本中死亡,打开复活窗口
    /// </summary>
    protected void S2C_NoticeRevive(Pt _info)
    {
        pt_copy_notice_revive_d242 pt = _info as pt_copy_notice_revive_d242;
        if (pt != null)
        {
            // Only the packet type is checked; none of its fields are read.
            GameCenter.uIMng.GenGUI(GUIType.DEADWND, true);
        }
    }

    /// <summary>
    /// The value is passed straight to OnGetReliveTimeUpdate as an int and is not kept, so
    /// CountDown is not changed by this message.
    /// </summary>
    protected void S2C_ReviveNotify(Pt _info)
    {
        pt_revive_notify_f12b pt = _info as pt_revive_notify_f12b;
        if (pt != null)
        {
            if (OnGetReliveTimeUpdate != null)
            {
                OnGetReliveTimeUpdate((int)pt.data);
            }
        }
    }

    #endregion

    #region C2S

    /// <summary>
    /// 请求复活次数
    /// </summary>
    public void C2S_GetRebornTimes()
    {
        // Carries no data beyond the action number.
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 20001;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 请求原地复活
    /// </summary>
    public void C2S_AskReborn()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 20002;
        NetMsgMng.SendMsg(msg);
    }

    #endregion
}
