/*
 * Holds one reward entry of a daily activity config and tracks whether the player can claim it.
 * Callers push the current activity count through UpdateCurActivityCount and record a claim with
 * UpdateCurStateIsGot. The state stays None until one of those runs, and once it is Got it stays
 * Got.
 */
using System;
using System.Collections.Generic;


public class ActivityEveryDaysRewardSerData
{
}
public class ActivityEveryDaysRewardData
{
    public enum State
    {
        None,
        CannotGet,
        CanGet,
        Got
    }

    protected ActRewardsRef curRef;

    protected ActivityEveryDaysRewardSerData curSerData;

    protected State curState;

    protected int curActivityCount = 0;

    public ActivityEveryDaysRewardData(ActRewardsRef _curRef)
    {
        curRef = _curRef;
        curSerData = new ActivityEveryDaysRewardSerData();
    }

    public ActivityEveryDaysRewardSerData CurSerData
    {
        get
        {
            return curSerData;
        }
    }

    public int ID
    {
        get
        {
            return curRef == null ? 0 : curRef.id;
        }
    }
    public int NeedActiviyDot
    {
        get
        {
            return curRef == null ? 0 : curRef.requireAct;
        }
    }
    public State CurState
    {
        get
        {
            return curState;
        }
    }
    public void UpdateCurStateIsGot()
    {
        curState = State.Got;
    }
    /// <summary>
    /// A new count never moves the state away from Got. Otherwise the state is CanGet once the
    /// count reaches the requirement: with a requirement of 60, a count of 45 gives CannotGet and
    /// 60 gives CanGet. With no config row the requirement reads 0, so any count of zero or more
    /// gives CanGet.
    /// </summary>
    public void UpdateCurActivityCount(int _curActivityCount)
    {
        curActivityCount = _curActivityCount;
        if (curState != State.Got)
            curState = (_curActivityCount >= NeedActiviyDot ) ? State.CanGet: State.CannotGet;
    }

    public int Type
    {
        get
        {
            return curRef.type;
        }
    }

    //奖励道具
    public int ActRewardItemID
    {
        get
        {
            return curRef.actRewardItemID;
        }
    }
    public int ActRewardItemNum
    {
        get
        {
            return curRef.actRewardItemNum;
        }
    }

    //奖励列表
    public List<EquipmentInfo> RewardList
    {
        // Each get builds a new one-entry preview list from the configured item id and amount.
        get
        {
            int iEID = ActRewardItemID;
            int iNum = ActRewardItemNum;
            EquipmentInfo info = new EquipmentInfo(iEID, iNum, false, EquipmentBelongTo.PREVIEW);
            List<EquipmentInfo> lst = new List<EquipmentInfo>();
            lst.Add(info);

            return lst;
        }
    }
}
