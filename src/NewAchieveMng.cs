/*
 * Keeps the client's achievement state: it builds every achievement from the config table, then
 * merges server replies into it. Init clears the collections, groups config entries by type in
 * AllSingleInfo, seeds AllAchieveBigClassify with the first config entry of each type, registers
 * the reply handler and sends the request. Each reply swaps a type's entry for the achievement the
 * server names, updates its progress, removes a type whose record carries id 0, refreshes the
 * achievement red point and raises GetSingleAchieveDataEvent. The first reply after Init only
 * queues rewardable entries in curShowInfoList; later replies open the achievement popup for newly
 * rewardable ones.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;
using System.Linq;
using System;

public class NewAchieveMng
{
    /// <summary>
    /// 用于记录当且打开的成就提示框
    /// </summary>
    protected NewAchieveSingleInfo curopeninfo;

    /// <summary>
    /// Raised at the end of every server reply, after the red point is updated; NewAchieveWnd
    /// rebuilds its rows from it.
    /// </summary>
    public System.Action GetSingleAchieveDataEvent;

    /// <summary>
    /// 全部成就信息按照类型区分
    /// </summary>
    public Dictionary<NewAchieveTotalInfo.Type, List<NewAchieveSingleInfo>> AllSingleInfo = new Dictionary<NewAchieveTotalInfo.Type, List<NewAchieveSingleInfo>>();

    /// <summary>
    /// 当前界面显示列表
    /// </summary>
    public List<NewAchieveSingleInfo> curShowInfoList = new List<NewAchieveSingleInfo>();

    /// <summary>
    /// False after Init or ClearData and set true once the first reply has been handled, which
    /// switches replies from quietly queueing rewardable entries to opening the popup.
    /// </summary>
    public bool isFirstGetServerDara = false;
    public System.Action GetAchieveTotalDatEvent;

    /// <summary>
    /// 以项目建立到现在，所有的大类别，例如把出发有小类别的成就合并成一个大类别
    /// </summary>
    protected Dictionary<NewAchieveTotalInfo.Type, NewAchieveSingleInfo> AllAchieveBigClassify = new Dictionary<NewAchieveTotalInfo.Type, NewAchieveSingleInfo>();
    /// <summary>
    /// 根据type，例如1-10，11-20，21-30这样分，一共几个type
    /// </summary>
    public Dictionary<NewAchieveTotalInfo.Type, NewAchieveSingleInfo> AllInfo
    {
        // Holds one entry per type: the first config entry until a reply replaces it, and the type
        // disappears once a reply sends id 0 for it.
        get { return AllAchieveBigClassify; }
    }

    /// <summary>
    /// 获取当前打开的成就提示的信息，当且仅当有完成时调用
    /// </summary>
    public NewAchieveSingleInfo GetCurOpenInfo
    {
        // Set only by OpenAchieveShowWnd, to the entry the popup was last opened for.
        get { return curopeninfo; }
    }

    /// <summary>
    /// With no manager in GameCenter yet, a new one is built and initialised; otherwise the one on
    /// _father is unregistered and re-initialised, and GameCenter.newachievementMng is returned.
    /// </summary>
    public static NewAchieveMng CreateNew(MainPlayerMng _father)
    {
        if (GameCenter.newachievementMng == null)
        {
            NewAchieveMng mng = new NewAchieveMng();
            mng.Init();
            return mng;
        }
        else
        {
            _father.newachievementMng.UnRegist();
            _father.newachievementMng.Init();
            return GameCenter.newachievementMng;
        }
    }

    protected void Init()
    {
        // Clearing first lets Init run again on a live manager without keeping old entries or
        // leaving the first-reply flag set.
        ClearData();
        InitLocalDic();

        // The handler is registered before the request goes out, so the reply has a receiver when
        // it arrives.
        MsgHander.Regist(57626, S2C_GetAchieveData);
        C2S_GetAchieveData();
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(57626, S2C_GetAchieveData);
        ClearData();
    }

    private void ClearData()
    {
        isFirstGetServerDara = false;
        AllSingleInfo.Clear();
        AllAchieveBigClassify.Clear();
        curShowInfoList.Clear();
    }

    /// <summary>
    /// 配置表数据
    /// </summary>
    protected void InitLocalDic()
    {
        var info = ConfigMng.Instance.GetAchievementRefTable();

        if (info != null)
        {
            // Each config entry becomes one NewAchieveSingleInfo grouped by CurType; the first
            // entry met for a type in table order becomes that type's shown entry. A missing ref
            // gives CurType None (0), so such entries are grouped under that key.
            foreach (var item in info.Values)
            {
                AchievementRef data = item as AchievementRef;
                if (data != null)
                {
                    NewAchieveSingleInfo singleInfo = new NewAchieveSingleInfo(data.id);

                    if (singleInfo != null)
                    {
                        if (!AllSingleInfo.ContainsKey(singleInfo.CurType))
                        {
                            AllSingleInfo[singleInfo.CurType] = new List<NewAchieveSingleInfo>();
                        }

                        AllSingleInfo[singleInfo.CurType].Add(singleInfo);
                        if (!AllAchieveBigClassify.ContainsKey(singleInfo.CurType))
                        {
                            AllAchieveBigClassify[singleInfo.CurType] = singleInfo;
                        }
                    }
                }
                else
                {
                    Debug.LogError("配置表数据为空，找张伟");
                }
            }
        }
        else { Debug.LogError("配置表有问题，找张伟"); return; }

    }

    /// <summary>
    /// 服务端数据
    /// </summary>
    /// <param name="_pt"></param>
    protected void S2C_GetAchieveData(Pt _pt)
    {
        // A packet that is not pt_ret_achieves_e11a is logged and the whole reply is ignored.
        pt_ret_achieves_e11a _e11a = (_pt as pt_ret_achieves_e11a);
        if (_e11a == null)
        {
            Debug.LogError("pt_ret_achieves_e11a 服务端数据有问题，找李强");
            return;
        }


        for (int i = 0; i < _e11a.achieves.Count; i++)
        {
            achieve serverData = _e11a.achieves[i];
            if (serverData == null)
            {
                Debug.LogError("pt_ret_achieves_e11a 服务端数据有问题，找李强");
                continue;
            }

            NewAchieveSingleInfo data = null;
            // type carries the achievement's config id, sort its category and num its progress; a
            // type of 0 marks the category as done.
            int type = (int)serverData.type;
            NewAchieveTotalInfo.Type sort = (NewAchieveTotalInfo.Type)(int)serverData.sort;
            int num = (int)serverData.num;

            if (type != 0)
            {
                data = new NewAchieveSingleInfo(serverData);
                // The entry kept is the one built from config in InitLocalDic, found by id in its
                // type's list; the new object from the server record only serves to resolve that
                // type.
                NewAchieveSingleInfo curInfo = AllSingleInfo[data.CurType].Find(tempinfo => tempinfo.achievementRef.id == type);

                // 将大类别成就信息替换成服务端当前的成就信息
                if (AllAchieveBigClassify.ContainsKey(sort))
                {
                    // Only categories still in the map are updated, so a category removed by an
                    // earlier id 0 record stays removed. UpdateProcess then sets the state from
                    // num; e.g. a target of 50 with num 50 gives FinishCanGetReward.
                    AllAchieveBigClassify[sort] = curInfo;
                    AllAchieveBigClassify[sort].UpdateProcess(num);
                    // On later replies the popup is tried for the entry; on the first reply
                    // rewardable entries only go into curShowInfoList, which also keeps
                    // OpenAchieveShowWnd from popping them afterwards.
                    if (isFirstGetServerDara)
                    {
                        OpenAchieveShowWnd(AllAchieveBigClassify[sort]);
                    }
                    else
                    {
                        if (AllAchieveBigClassify[sort].CurState == NewAchieveSingleInfo.State.FinishCanGetReward)
                        {
                            curShowInfoList.Add(curInfo);
                        }
                    }
                }
            }
            else
            {
                // 该大类别成就已全部完成
                AllAchieveBigClassify.Remove(sort);
            }
        }
        if (!isFirstGetServerDara)
        {
            // Set after the loop, so every record of the first reply is recorded silently.
            isFirstGetServerDara = true;
        }

        //外面有红点显示
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.Achievement);
        // The red point is cleared first and added back if any remaining category is rewardable;
        // the loop stops at the first such entry, since one is enough.
        foreach (var item in AllAchieveBigClassify.Values)
        {
            if (item.CurState == NewAchieveSingleInfo.State.FinishCanGetReward)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.Achievement);
                break;
            }
        }

        if (GetSingleAchieveDataEvent != null)
        {
            GetSingleAchieveDataEvent();
        }
    }

    /// <summary>
    /// 成就达成，打开成就界面
    /// </summary>
    protected void OpenAchieveShowWnd(NewAchieveSingleInfo _info)
    {
        // Only rewardable entries not already in curShowInfoList open the popup, so each entry
        // pops once until ClearData empties the list; curopeninfo is set before GenGUI is called.
        if (_info.CurState == NewAchieveSingleInfo.State.FinishCanGetReward)
        {
            if (!curShowInfoList.Contains(_info))
            {
                curopeninfo = _info;
                curShowInfoList.Add(_info);
                GameCenter.uIMng.GenGUI(GUIType.ACHIEVESHOW, true);
            }
        }
    }

    /// <summary>
    /// 请求获取成就信息
    /// </summary>
    public void C2S_GetAchieveData()
    {
        // The reply to this request arrives through S2C_GetAchieveData.
        NetMsgMng.SendMsg(new pt_action_d002 { action = 8018 });
    }

    /// <summary>
    /// 请求领取奖励
    /// </summary>
    /// <param name="_id">成就ID</param>
    public void C2S_GetAchieveReward(ulong _id)
    {
        // _id is the achievement's config id, as sent by NewSingleAchieveItem.GetReward.
        NetMsgMng.SendMsg(new pt_action_int_d003 { action = 8019, data = _id });
    }
}

/// <summary>
/// One achievement: its config row, the last progress from the server and a state worked out from
/// them. The state starts as Process and only UpdateProcess changes it.
/// </summary>
public class NewAchieveSingleInfo
{
    public AchievementRef achievementRef;

    /// <summary>
    /// 获取当前成就的进度
    /// </summary>
    public int curAchieveProcess;

    /// <summary>
    /// 当前成就的状态
    /// </summary>
    protected State curState = State.Process;

    /// <summary>
    /// 当前成就的状态
    /// </summary>
    public enum State
    {
        NotOpen = 0,
        Process,
        FinishCanGetReward,
        FinishGotReward,
    }

    /// <summary>
    /// A null ref is logged but kept; the getters below then fall back to defaults.
    /// </summary>
    public NewAchieveSingleInfo(AchievementRef _refData)
    {
        if (_refData == null)
        {
            Debug.LogError("AchievementRef 参数为空，NewAchieveSingleInfo");
        }

        achievementRef = _refData;
    }

    public NewAchieveSingleInfo(int _id)
    {
        achievementRef = ConfigMng.Instance.GetAchievementRef(_id);
        if (achievementRef == null)
        {
            Debug.LogError("成就配置表有问题找张伟");
        }
    }

    /// <summary>
    /// Built from a server record: config is looked up by the record's id and num is copied as
    /// progress without working out a state.
    /// </summary>
    public NewAchieveSingleInfo(achieve _data)
    {
        achievementRef = ConfigMng.Instance.GetAchievementRef((int)_data.type);
        if (achievementRef == null)
        {
            Debug.LogError("成就配置表有问题找张伟");
        }

        curAchieveProcess = (int)_data.num;
    }

    /// <summary>
    /// 刷新成就进度
    /// </summary>
    /// <param name="_curAchieveProcess"></param>
    public void UpdateProcess(int _curAchieveProcess)
    {
        curAchieveProcess = _curAchieveProcess;

        // 等于10说明该类型成就的完成要求是低于等于某数，即前十名要求，反之则是高于等于
        if (achievementRef.type == 10)
        {
            // Example: targetNum 10 with progress 3 gives FinishCanGetReward, and progress 11
            // gives Process.
            if (curAchieveProcess > achievementRef.targetNum)
            {
                curState = State.Process;
            }
            else
            {
                curState = State.FinishCanGetReward;
            }
        }
        else
        {
            // Example: targetNum 100 with progress 99 gives Process, and 100 or more gives
            // FinishCanGetReward. Neither branch sets NotOpen or FinishGotReward.
            if (curAchieveProcess < achievementRef.targetNum)
            {
                curState = State.Process;
            }
            else if (curAchieveProcess >= achievementRef.targetNum)
            {
                curState = State.FinishCanGetReward;
            }
        }


    }

    /// <summary>
    /// 获取当前成就的类型，如果配置表数据有问题，就返回0
    /// </summary>
    public NewAchieveTotalInfo.Type CurType
    {
        get
        {
            // A missing config row yields None (0).
            return (NewAchieveTotalInfo.Type)(achievementRef == null ? 0 : achievementRef.type);
        }
    }

    /// <summary>
    /// 获得当前成就的状态
    /// </summary>
    public State CurState
    {
        get { return curState; }
    }

    /// <summary>
    /// 当前成就名字
    /// </summary>
    public string Name
    {
        get { return achievementRef == null ? "refIsNull" : achievementRef.name; }
    }

    /// <summary>
    /// 当前成就达成条件描述
    /// </summary>
    public string Des
    {
        get { return achievementRef == null ? "refIsNull" : achievementRef.targetDes; }
    }

    /// <summary>
    /// 当前成就前往界面类型
    /// </summary>
    public int TargetType
    {
        get { return (achievementRef == null ? 0 : (int)achievementRef.targetType); }
    }

    /// <summary>
    /// 当前成就奖励列表
    /// </summary>
    public List<ItemValue> RewardList
    {
        // Null when the config row is missing, so callers must check before iterating.
        get { return (achievementRef == null ? null : achievementRef.itemID); }
    }
}
public class NewAchieveTotalInfo
{
    /// <summary>
    /// 成就类型（可参考InEnum）
    /// </summary>
    public enum Type
    {
        None=0,//请从1开始用
        /// <summary>
        /// 副本成就
        /// </summary>
        LogAchievement = 1,
        /// <summary>
        /// 等级成就
        /// </summary>
        LevelAchievement = 2,
        /// <summary>
        /// 杀怪成就
        /// </summary>
        KillAchievement = 3,
        /// <summary>
        /// 出售装备成就
        /// </summary>
        SmeltingAchievement = 5,
        /// <summary>
        /// 英雄数量成就
        /// </summary>
        NumberHeroes = 6,
        /// <summary>
        /// 英雄最高星级成就
        /// </summary>
        HeroStar = 7,
        /// <summary>
        /// 技能合成成就
        /// </summary>
        SkillsUpgrade = 8,
        /// <summary>
        /// 战力提升成就
        /// </summary>
        ForceIncrease = 9,
        /// <summary>
        /// 竞技场排名成就
        /// </summary>
        ArenaRanking = 10,
        /// <summary>
        /// 强化装备
        /// </summary>
        Strengthen = 12,
        /// <summary>
        /// 殿堂试炼
        /// </summary>
        hall = 13,
        /// <summary>
        /// 炼金术
        /// </summary>
        alchemy = 14,
        /// <summary>
        /// 封印术
        /// </summary>
        farm =15 ,
        /// <summary>
        /// 学院试炼
        /// </summary>
        college=16 ,     
        /// <summary>
        /// 世界行动
        /// </summary>
        boss=17,     
    }



}
