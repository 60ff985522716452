/*
 * Keeps the player's chapter progress and chapter-reward state in step with the server. A
 * chapter-info packet sets the reward flag and current chapter, fires OnChapterEvent, then adds or
 * removes the Map red point. A reward-result packet only asks the server for chapter details
 * again. The current chapter ID picks the ChapterRef config, which supplies the description and
 * the reward preview list.
 */
using UnityEngine;
using st.net.NetBase;
using System.Collections.Generic;
/// <summary>
/// 章节数据管理
/// </summary>
public class ChapterMng
{
    #region 属性池
    protected bool isGetChapterReward = false;
    protected int curChapterID = -1;
    protected List<EquipmentInfo> rewardList = new List<EquipmentInfo>();  
    public System.Action OnChapterEvent;
    public int CurOpenIndex;
    #endregion
    public ChapterMng()
    { }

    #region 生命周期
    public static ChapterMng CreateNew(MainPlayerMng _main)
    {
        // An existing manager is reused: its handlers are unregistered before Init registers them
        // again, so each handler stays registered once.
        if (_main.chapterMng == null)
        {
            ChapterMng instance = new ChapterMng();
            instance.Init();
            return instance;
        }
        else
        {
            _main.chapterMng.UnRegist();
            _main.chapterMng.Init();
            return _main.chapterMng;
        }
    }
    protected void Init()
    {
        MsgHander.Regist((int)Command.PT_SMSG_ALL_CHAPTER, S2C_GetChapter);
        MsgHander.Regist((int)Command.PT_SMSG_REWARD_CHAPTER_RESULT, S2C_GetRewardSuc);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist((int)Command.PT_SMSG_ALL_CHAPTER, S2C_GetChapter);
        MsgHander.UnRegist((int)Command.PT_SMSG_REWARD_CHAPTER_RESULT, S2C_GetRewardSuc);
    }
    #endregion
    #region 数据解析
    //客户端响应服务器发送的章节数据
    protected void S2C_GetChapter(Pt _pt)
    {
        if (_pt is pt_chapter_info_d139)
        {
            var retData = _pt as pt_chapter_info_d139;
            // A positive reward_chapter_id sets the flag; zero or a negative value clears it.
            IsGetChapterReward = retData.reward_chapter_id > 0 ? true : false;
            // The setter stores fetched_id + 1, so fetched_id 3 gives curChapterID 4.
            CurChapterID = retData.fetched_id;
            // Listeners run before the red point is updated.
            if (null != OnChapterEvent)
            {
                OnChapterEvent();
            }
            if (IsGetChapterReward)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.Map);
            }
            else
            {
                GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.Map);
            }
        }
    }
    //客户端接收服务器返回的领取章节奖励结果
    protected void S2C_GetRewardSuc(Pt _pt)
    {    
        // The packet's contents are ignored. The request goes through GameCenter.chapterMng, not
        // this instance.
        GameCenter.chapterMng.C2S_AskChapterDetails(ChapterAction.DETAILS);
    }
    #endregion
    public void OpenMapWnd(GUIType _type, int _index)
    {
        // The index is set before the UI switch.
        CurOpenIndex = _index;
        GameCenter.uIMng.SwitchToUI(_type, GUIType.NONE);
    }
    #region 协议接口
    //请求章节数据
    public void C2S_AskChapterDetails(ChapterAction _action)
    {
        var sendData = new pt_action_d002();
        sendData.action = (int)_action;
        NetMsgMng.SendMsg(sendData);
    }
    //客户端请求treasure_chapter_reward领取章节
    public void C2S_AskChapterRewards(ChapterAction _action)
    {
        var sendData = new pt_action_int_d003();
        sendData.action = (int)_action;
        NetMsgMng.SendMsg(sendData);
    }
    #endregion
    #region 对外接口
    //章节奖励配置
    public ChapterRef ChapterRewardRef
    {
        get { return ConfigMng.Instance.GetChapterRef(curChapterID); }
    }
    //章节奖励领取状态
    public bool IsGetChapterReward
    {
        get { return isGetChapterReward; }
        set { isGetChapterReward = value; }
    }
    //当前章节ID 已开启最大章节
    public int CurChapterID
    {
        get { return curChapterID; }
        // The setter and getter are asymmetric: assigning 3 and then reading gives 4.
        set { curChapterID = value + 1; }
    }
    //宝箱宣传语
    public string SysDes
    {
        get { return ChapterRewardRef == null ? string.Empty : ChapterRewardRef.des; }
    }
    //章节奖励预览
    public List<EquipmentInfo> RewardList
    {
        get
        {
            // The same list object is cleared and refilled on every read, so a list kept from an
            // earlier read changes too. A missing config returns an empty list and logs an error.
            rewardList.Clear();
            if (ChapterRewardRef == null)
            {
                Debug.LogError("第" + curChapterID + "章节数量配置出现异常----小蓝鱼");
                return rewardList;
            }
            List<ItemValue> boxItems = ChapterRewardRef.boxreward;//章节宝箱
            for (int i = 0;i< boxItems.Count;i++)
            {
                int itemEid = boxItems[i].eid;
                int amount = boxItems[i].count;
                // Each boxreward entry becomes one preview item with its eid and count.
                rewardList.Add(new EquipmentInfo(itemEid, amount, EquipmentBelongTo.PREVIEW));
            }
            return rewardList;
        }
    }
    #endregion
}
