/*
 * Holds the treasure book data and the daily activity data, fills them from four server messages,
 * and raises events so listeners can react. Init creates fresh data objects, registers the message
 * handlers and hooks the Active red-point check onto two of the events. CreateNew reuses
 * GameCenter.treasureBookMng by unregistering and then reinitialising it, which also replaces its
 * data objects. Requests go out through NetMsgMng as action packets, and reward-box clicks either
 * send a claim or are passed on to listeners, depending on the box state.
 */
using System.Collections.Generic;
using UnityEngine;

using st.net.NetBase;
using st.net;

public class TreasureBookMng
{
    /// <summary>
    /// Values sent in the action field of request packets.
    /// </summary>
    public enum TreasureBookMngActionType
    {
        AskTreasureBookSerData = 1267,
        AskActivityData = 1046,
        AskActivityReward = 1026,
    }

    /*神兵谱数据*/
    protected TreasureBookInfo curinfo;
    public TreasureBookInfo Curinfo { get { return curinfo; } }

    /*每日活动数据*/
    protected ActivityEveryDaysInfo curActivityEveryDaysInfo;
    public ActivityEveryDaysInfo CurActivityEveryDaysInfo { get { return curActivityEveryDaysInfo; } }

    /// <summary>
    /// Despite the name, this is a list; it holds the rewards from the latest claim reply as
    /// preview equipment.
    /// </summary>
    protected List<EquipmentInfo> rewardDictionary = new List<EquipmentInfo>();
    public List<EquipmentInfo> RewardDictionary
    {
        get {return rewardDictionary; }
    }
    public System.Action GetTreasureBookSerDataEvent;
    public System.Action GetActiveServerDataEvent;
    public System.Action GetCheckSucEvent;
    public System.Action GetSingleCheckSucEvent;
    public System.Action<ActivityEveryDaysRewardData> ClickRewardBoxEvent;
    public System.Action<ActivityEveryDaysData> ClickDesEvent;

    public static TreasureBookMng CreateNew(MainPlayerMng mng)
    {
        if (GameCenter.treasureBookMng == null) {
            TreasureBookMng treasureBookMng = new TreasureBookMng();
            treasureBookMng.Init(mng);
            return treasureBookMng;
        }
        else {
            // Unregistering first keeps handlers and red-point subscriptions from being added
            // twice when the instance is reused.
            GameCenter.treasureBookMng.UnRegist();
            GameCenter.treasureBookMng.Init(mng);
            return GameCenter.treasureBookMng; 
        }
    }
    /// <summary>
    /// 页面数据初始化
    /// </summary>
    private void Init(MainPlayerMng mng)
    {
        // The data objects are created before the handlers are registered, so they exist when the
        // first packets arrive.
        InitCurinfo(mng);
        MsgHander.Regist(0xD178, S2C_GetTreasureBookSerData);
        MsgHander.Regist(0xD106, S2C_GetActiveServerData);
        MsgHander.Regist(0xD14A, S2C_GetCheckSuc);
        MsgHander.Regist(0xF00C, S2C_GetSingleCheckSuc);

        // The Active red point is recomputed whenever activity data or a claim reply arrives.
        // UnRegist removes these same subscriptions.
        GetActiveServerDataEvent += redPointUpdate;
        GetCheckSucEvent += redPointUpdate;
    }

    private void UnRegist()
    {
        MsgHander.UnRegist(0xD178, S2C_GetTreasureBookSerData);
        MsgHander.UnRegist(0xD106, S2C_GetActiveServerData);
        MsgHander.UnRegist(0xD14A, S2C_GetCheckSuc);
        MsgHander.UnRegist(0xF00C, S2C_GetSingleCheckSuc);

        GetActiveServerDataEvent -= redPointUpdate;
        GetCheckSucEvent -= redPointUpdate;
    }

    //接收神兵谱服务端数据
    protected void S2C_GetTreasureBookSerData(Pt _pt)
    {
        pt_growth_bible_info_d178 rs = _pt as pt_growth_bible_info_d178;

        if (rs != null)
        {
            if (curinfo != null)
            {
            curinfo.UpdateDataList(rs);
            }
        }
        else
        {
            Debug.LogError("pt_growth_bible_info_d178拆包失败");
        }
        // Listeners are notified even when the packet cast fails, so they must cope with unchanged
        // data.
        if (this.GetTreasureBookSerDataEvent != null)
        {
            this.GetTreasureBookSerDataEvent();
        }
    }

    //接收每日活动服务端数据
    private void S2C_GetActiveServerData(Pt _pt)
    {

        pt_activity_info_d106 rs = _pt as pt_activity_info_d106;

        if (rs != null)
        {
            if (curActivityEveryDaysInfo != null)
            {
                // The activity list, the reward list and the activity count are updated from the
                // same packet, in that order.
                curActivityEveryDaysInfo.UpdateActivityEveryDaysDataList(rs);
                curActivityEveryDaysInfo.UpdateActivityEveryDaysRewardDataList(rs);
                curActivityEveryDaysInfo.UpdateCurActivityCount(rs);

            }
            else
            {
                Debug.LogError("curActivityEveryDaysInfo为NULL");
            }
        }
        else {
            Debug.LogError("pt_activity_info_d106拆包失败");
        }
        // As with the treasure book packet, the event fires whether or not parsing succeeded,
        // which also runs redPointUpdate.
        if (this.GetActiveServerDataEvent != null)
        {
            this.GetActiveServerDataEvent();
        }
    }

    protected void S2C_GetSingleCheckSuc(Pt _pt) 
    {
        pt_niubi_f00c rs = _pt as pt_niubi_f00c;

        if (rs !=null) 
        {
            // This reply carries no data that is read here; it only signals listeners.
            if (this.GetSingleCheckSucEvent != null) {
                this.GetSingleCheckSucEvent();
            }
        }
    
    }
    //接收获得领取宝箱的回复
    protected void S2C_GetCheckSuc(Pt _pt)
    {
        pt_activity_success_d14a rs = _pt as pt_activity_success_d14a;

        if (rs == null)
        {
            Debug.LogError("pt_activity_success_d14a拆包失败");
            return;
        }

        int count = rs.reward_list.Count;
        if (count >= 0) 
        {
            // The previous rewards are replaced, so an empty reward_list leaves the list empty.
            rewardDictionary.Clear();
            for (int i = 0; i < count; i++)
            {
                // Each reward becomes preview equipment with its item ID, count and level.
                EquipmentInfo equipData = new EquipmentInfo((int)rs.reward_list[i].item_id, (int)rs.reward_list[i].item_num, EquipmentBelongTo.PREVIEW, (int)rs.reward_list[i].item_lev);
                rewardDictionary.Add(equipData);
            }
        }
        if (this.GetCheckSucEvent != null)
        {
            this.GetCheckSucEvent();
        }
    }



    /*神兵谱数据发送到服务端*/
    public void C2S_AskTreasureBookSerData() {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)TreasureBookMngActionType.AskTreasureBookSerData});
    }
    /*每日活动数据发送到服务端*/
    public void C2S_AskActivityData() {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)TreasureBookMngActionType.AskActivityData });
    }
    /*申请领取在线礼包*/
    public void C2S_AskActivityReward(int _id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)TreasureBookMngActionType.AskActivityReward, data = (ulong)_id});
    }
    /*申请领取直接领取宝箱*/
    public void C2S_AskSingleActivityReward(int _id) 
    {
        // Sends the box ID with a literal action code that is not part of the enum.
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 11012, data = (ulong)_id });
    }



    /*初次进入初始化当前对象*/
    protected void InitCurinfo(MainPlayerMng mng)
    {
        // Each Init builds new objects, so any data from before a reinitialisation is discarded.
        curinfo = new TreasureBookInfo();
        curActivityEveryDaysInfo = new ActivityEveryDaysInfo(mng);

    }

    public void ClickRewardBox(ActivityEveryDaysRewardData _data) 
    {
        if (_data != null)
        {
            // Only a box in the CanGet state sends a claim. Any other state is handed to
            // ClickRewardBoxEvent listeners instead.
            if (_data.CurState == ActivityEveryDaysRewardData.State.CanGet)
            {
                C2S_AskActivityReward(_data.ID);
            }
            else
            {
                if (this.ClickRewardBoxEvent != null)
                {
                    this.ClickRewardBoxEvent(_data);
                }
            }

        }
        else {
            Debug.LogError("当前_data为null");
        }
    }

    private void redPointUpdate() 
    {
        // This relies on curActivityEveryDaysInfo, which Init creates before subscribing this
        // method. The tag is deleted before being added, so each refresh with a claimable reward
        // goes through a fresh add.
        if (curActivityEveryDaysInfo.IsHaveRewardCanGet)
        {
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.Active);
            GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.Active);
        }
        else 
        {
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.Active);
        }
    }
}
