/*
 * Tracks offline earnings and timed online rewards. CreateNew reuses an existing instance by
 * unregistering and re-registering its handlers, and each registration also sends a request for
 * offline reward info. S2C_OffLineAwardInfo turns the offline seconds into a display string and
 * stores the amounts. S2C_OffLineTimeRewardInfo stores the reward countdown, step, fetched list
 * and extra state, and sets the OnLine red point. S2C_OffLineTimeReward rebuilds the reward list
 * and passes the reward id to OnRewardInfoUpdate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using st;
using st.net.NetBase;

public class EioMng
{
    /// <summary>
    /// 离线资源剩余时间
    /// </summary>
    public int minyteTime;

    /// <summary>
    /// 离线经验值
    /// </summary>
    public int offLineExpNum;

    /// <summary>
    /// 离线银币数量
    /// </summary>
    public int offLineCoinNum;

    /// <summary>
    /// 离线资源数量
    /// </summary>
    public int offLineMatrielNum;

    /// <summary>
    /// 离线的物品数量
    /// </summary>
    public int offLineItemNum;

    /// <summary>
    /// 是否领取
    /// </summary>
    public bool haveOpen;

    public string offLineTime = string.Empty;

    /// <summary>
    /// 剩余时间
    /// </summary>
    private int restTime;

    /// <summary>
    /// 是否领取
    /// </summary>
    public bool IsGet;

    /// <summary>
    /// 经验倍数
    /// </summary>
    private int step;

    /// <summary>
    /// Four placeholders for days, hours, minutes and seconds, each followed by configured text.
    /// The string is built when the object is constructed, so ConfigMng must already be loaded by
    /// then.
    /// </summary>
    protected string timeFormat = "{0}" + ConfigMng.Instance.GetTextReplaceConfigRef(124).textReplace +
                                         "{1}" + ConfigMng.Instance.GetTextReplaceConfigRef(117).textReplace +
                                         "{2}" + ConfigMng.Instance.GetTextReplaceConfigRef(118).textReplace +
                                         "{3}" + ConfigMng.Instance.GetTextReplaceConfigRef(119).textReplace;

    private List<int> fetchedlist = new List<int>();
    /// <summary>
    /// 奖励物品列表
    /// </summary>
    protected List<EquipmentInfo> rewardDictionary = new List<EquipmentInfo>();

    private int extra_reward_state;

    /// <summary>
    /// 下次升段数的时间
    /// </summary>
    public bool isTimeOver = false;

    /// <summary>
    /// 储存领取离线数据
    /// </summary>
    public bool OnOfflineDataUpdateEvent = false;

    /// <summary>
    /// 离线时间奖励
    /// </summary>
    public Action OffLineTimeRewardEvent;

    /// <summary>
    /// Receives the reward_id from the reward message after RewardDictionary has been refilled.
    /// </summary>
    public Action<int> OnRewardInfoUpdate;

    public int RestTime
    {
        get { return restTime; }
    }

    public int Step
    {
        get { return step; }
    }

    /// <summary>
    /// 0：未领取所有倍率2奖励，1：已领取倍率1下1~n阶奖励，2：已领取倍率2下1~n阶奖励.
    /// </summary>
    public int ExtraRewardState
    {
        get { return extra_reward_state; }
    }

    public List<int> FetchedList
    {
        get { return fetchedlist; }
    }

    public static EioMng CreateNew()
    {
        if (GameCenter.eioMng == null)
        {
            EioMng eioMng = new EioMng();
            // Regiest also sends C2S_AskOffLineRewardInfo, so every CreateNew call requests fresh
            // offline data.
            eioMng.Regiest();
            return eioMng;
        }
        else
        {
            GameCenter.eioMng.UnRegiest();
            GameCenter.eioMng.Regiest();
            return GameCenter.eioMng;
        }
    }


    private void Regiest()
    {
        //离线收益协议
        MsgHander.Regist(53592, S2C_OffLineAwardInfo);
        MsgHander.Regist(61441, S2C_OffLineTimeRewardInfo);
        MsgHander.Regist(61442, S2C_OffLineTimeReward);
        C2S_AskOffLineRewardInfo();
    }

    private void UnRegiest()
    {
        //离线收益协议
        MsgHander.UnRegist(53592, S2C_OffLineAwardInfo);
        MsgHander.UnRegist(61441, S2C_OffLineTimeRewardInfo);
        MsgHander.UnRegist(61442, S2C_OffLineTimeReward);
    }

    private void S2C_OffLineAwardInfo(Pt _pt)
    {
        pt_off_line_exp_d158 info = _pt as pt_off_line_exp_d158;
        if (info != null)
        {
            // Splits the seconds into units. Example: 90061 gives day 1, hour (90061-86400)/3600 =
            // 1, minute (3661-3600)/60 = 1, second 90061%60 = 1, and minyteTime 1501.
            int day = info.off_line_time/86400;
            int hour = (info.off_line_time - day*86400)/3600;
            int minute = (info.off_line_time - day*86400 - hour*3600)/60;
            int second = info.off_line_time%60;
            offLineTime = string.Format(timeFormat, day, hour, minute, second);
            minyteTime = info.off_line_time/60;
            offLineExpNum = info.off_line_exp;
            offLineCoinNum = info.off_line_coin;
            offLineMatrielNum = info.off_line_res;
            offLineItemNum = info.off_line_item_num;
            // The flag is set only while the quick-fight offline view is not open, and this class
            // never resets it to false.
            if (!GameCenter.quickFightMng.IsOpenOffline)
            {
                OnOfflineDataUpdateEvent = true;
            }
        }
    }


    public void C2S_AskOffLineRewardInfo()
    {
        pt_action_d002 vNetData = new pt_action_d002();

        vNetData.action = 12000; //请求离线领取信息. 前端 C-->S;

        NetMsgMng.SendMsg(vNetData);
    }

    /// <summary>
    /// 请求离线经验领取.
    /// </summary>
    public void C2S_AskOffLineReward()
    {
        pt_action_d002 vNetData = new pt_action_d002();

        vNetData.action = 12001; //请求离线领取.

        NetMsgMng.SendMsg(vNetData);
    }

    public void C2S_AskExtraReward()
    {
        pt_action_d002 vNetData = new pt_action_d002();

        vNetData.action = 10035; //请求额外在线奖励领取信息

        NetMsgMng.SendMsg(vNetData);
    }

    private void S2C_OffLineTimeRewardInfo(Pt _pt)
    {
        pt_time_reward_info_f001 info = _pt as pt_time_reward_info_f001;
        // next_time is clamped at 0 and compared with the current time. A future time means the
        // reward is still counting down, so the red point is removed.
        restTime = (int) info.next_time;
        restTime = restTime <= 0 ? 0 : restTime;
        step = (int) info.step;
        fetchedlist.Clear();
        extra_reward_state = (int) info.extra_reward_state;

        if (restTime - GameCenter.mainPlayerMng.CurTime > 0)
        {
            IsGet = true;
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.OnLine);
        }
        else
        {
            IsGet = false;
            restTime = 0;
            // Once the time has passed, the red point shows while the step is between 1 and the
            // table size minus 1, or when the step has reached the table size and the extra state
            // is not 2. Example: with 5 rows, step 3 shows it; step 5 with state 2 hides it.
            if (Step > 0 && Step < ConfigMng.Instance.GetOutlineRewardTable().Count)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.OnLine);
            }
            else if (Step >= ConfigMng.Instance.GetOutlineRewardTable().Count && (GameCenter.eioMng.ExtraRewardState != 2 || info.extra_reward_state == 0))
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.OnLine);
            }
            else
            {
                GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.OnLine);
            }
        }
        // The fetched list, cleared earlier, is refilled after the red point decision and before
        // the event fires.
        for (int i = 0; i < info.fetched_list.Count; i++)
        {
            fetchedlist.Add((int) info.fetched_list[i]);
        }
        if (OffLineTimeRewardEvent != null)
        {
            OffLineTimeRewardEvent();
        }
    }

    private void S2C_OffLineTimeReward(Pt _pt)
    {
        pt_time_reward_item_f002 info = _pt as pt_time_reward_item_f002;

        if (info != null)
        {
            int length = info.item_list.Count;
            if (length >= 0)
            {
                // The previous rewards are replaced, and each item is stored as a preview with
                // quality 0.
                rewardDictionary.Clear();
                for (int i = 0; i < length; i++)
                {
                    EquipmentInfo vEquipmentInfo = new EquipmentInfo((int) info.item_list[i].type, (int) info.item_list[i].num, EquipmentBelongTo.PREVIEW, 0);
                    rewardDictionary.Add(vEquipmentInfo);
                }
            }
        }

        if (OnRewardInfoUpdate != null)
        {
            OnRewardInfoUpdate((int) info.reward_id);
        }
    }

    public List<EquipmentInfo> RewardDictionary
    {
        get { return rewardDictionary; }
    }


}
