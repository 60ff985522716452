/*
 * Keeps the reincarnation count and the current task list from the f00e packet. Each packet
 * replaces both and raises OnReincarnationTaskEvent. The description reads config by count and the
 * main player's profession, and the task counts are computed on each read. CreateNew on an
 * existing instance runs UnRegist, which clears the state, and then registers again.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 转生系统
/// </summary>
public class ReincarnationMng
{
    /// <summary>
    /// 转生次数或转生任务更新
    /// </summary>
    public Action OnReincarnationTaskEvent;

    protected int reinTime = 0;
    protected List<relife_task_info> reinTaskList = new List<relife_task_info>();

    /// <summary>
    /// 已转生次数
    /// </summary>
    public int GetTime
    {
        get { return reinTime; }
    }

    /// <summary>
    /// 当前转生阶段的描述(转生配置的job_description)
    /// </summary>
    public string ReinTimeDes
    {
        get
        {
            // Looks up config on every read; with no row for this count and profession, the
            // description is empty.
            ReincarnationRewardRef reinRef = ConfigMng.Instance.GetReincarnationRewardRef(reinTime, GameCenter.mainPlayerMng.MainPlayerInfo.Prof);
            return reinRef == null ? string.Empty : reinRef.job_description;
        }
    }

    /// <summary>
    /// 已完成的转生任务数(可领奖或已领奖)
    /// </summary>
    public int GetFinishedReninTaskNum
    {
        // Example: statuses 2, 3 and 4 give 2, since only 3 and above count.
        get
        {
            int num = 0;
            for (int i = 0; i < reinTaskList.Count; i++)
            {
                //3:任务完成，可领奖 4:任务领奖完成
                if (reinTaskList[i].task_status >= 3)
                {
                    num++;
                }
            }
            return num;
        }
    }

    /// <summary>
    /// 本次转生的任务总数
    /// </summary>
    public int AllReinTaskNum
    {
        get { return reinTaskList.Count; }
    }

    public static ReincarnationMng CreateNew(MainPlayerMng _main)
    {
        if (_main.reincarnationMng == null)
        {
            ReincarnationMng reincarnationMng = new ReincarnationMng();
            reincarnationMng.Init();
            return reincarnationMng;
        }
        _main.reincarnationMng.UnRegist();
        _main.reincarnationMng.Init();
        return _main.reincarnationMng;
    }

    protected void Init()
    {
        //61454 f00e 转生任务信息
        MsgHander.Regist(0xF00E, S2C_GotReinTaskInfo);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xF00E, S2C_GotReinTaskInfo);
        // Resets both the count and the task list, so every count reads 0 until the next packet.
        reinTime = 0;
        reinTaskList.Clear();
    }

    protected void S2C_GotReinTaskInfo(Pt _info)
    {
        pt_relife_task_info_f00e pt = _info as pt_relife_task_info_f00e;
        if (pt != null)
        {
            reinTime = (int)pt.time;
            reinTaskList.Clear();
            // The list is cleared before the new entries are added, so tasks from an earlier
            // packet never remain.
            reinTaskList.AddRange(pt.relife_task_info);
            if (OnReincarnationTaskEvent != null)
            {
                OnReincarnationTaskEvent();
            }
        }
    }

    /// <summary>
    /// 请求转生任务信息
    /// </summary>
    public void C2S_ReqTaskInfo()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 20010;
        NetMsgMng.SendMsg(msg);
    }
}
