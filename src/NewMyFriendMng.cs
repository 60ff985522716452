/*
 * Keeps the player's friend list, blacklist, recommendations and incoming friend requests in step
 * with the server. Init registers one handler per list message with MsgHander. Each handler clears
 * its list, refills it from the message and then raises the matching update event, so listeners
 * read a complete new list. The C2S methods only send action messages, and the lists change only
 * when a list message arrives. CreateNew reuses a manager already held by MainPlayerMng: it
 * unregisters and clears that manager before registering again.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 好友与黑名单
/// </summary>
public class NewMyFriendMng
{
    #region 事件

    public Action OnMyFriendsInfoUpdate;
    public Action OnBlackListInfoUpdate;
    public Action OnRecommendFriendsUpdate;
    public Action OnRequestFriendsUpdate;

    #endregion

    #region 字段

    /// <summary>
    /// 好友列表
    /// </summary>
    public List<FriendsData> myFriendsList = new List<FriendsData>();
    /// <summary>
    /// 黑名单列表(由黑名单窗口从BlackListDic整理)
    /// </summary>
    public List<BlacklistData> blackList = new List<BlacklistData>();
    /// <summary>
    /// 推荐好友列表
    /// </summary>
    public List<RecommendData> recommendFriendsList = new List<RecommendData>();
    /// <summary>
    /// 申请加我为好友的玩家
    /// </summary>
    public List<RequestFriendData> requestFriendsList = new List<RequestFriendData>();
    /// <summary>
    /// 今天还可领取友情币的次数
    /// </summary>
    public int canTakeCoinTime = 0;
    /// <summary>
    /// 今天还可赠送友情币的次数
    /// </summary>
    public int restSendCoinTime = 0;

    /// <summary>
    /// Keyed by player id and rebuilt by S2C_GotBlackList, which leaves the blackList list
    /// untouched.
    /// </summary>
    protected FDictionary blackListDic = new FDictionary();

    #endregion

    #region 属性

    /// <summary>
    /// 黑名单,key为玩家ID
    /// </summary>
    public FDictionary BlackListDic
    {
        get { return blackListDic; }
    }

    #endregion

    #region 构造

    public static NewMyFriendMng CreateNew(MainPlayerMng _main)
    {
        if (_main.newMyFriendMng == null)
        {
            NewMyFriendMng newMyFriendMng = new NewMyFriendMng();
            newMyFriendMng.Init();
            return newMyFriendMng;
        }
        // Without UnRegist first, Init would add each handler a second time and MsgHander would
        // call it twice per message. UnRegist also empties the lists and coin counts kept from
        // before.
        _main.newMyFriendMng.UnRegist();
        _main.newMyFriendMng.Init();
        return _main.newMyFriendMng;
    }

    protected void Init()
    {
        //53631 d17f 好友列表
        MsgHander.Regist(0xD17F, S2C_GotFriendsList);
        //53633 d181 黑名单
        MsgHander.Regist(0xD181, S2C_GotBlackList);
        //61449 f009 好友申请列表
        MsgHander.Regist(0xF009, S2C_GotApplyList);
        //53513 d109 推荐好友列表
        MsgHander.Regist(0xD109, S2C_GotRecommendList);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD17F, S2C_GotFriendsList);
        MsgHander.UnRegist(0xD181, S2C_GotBlackList);
        MsgHander.UnRegist(0xF009, S2C_GotApplyList);
        MsgHander.UnRegist(0xD109, S2C_GotRecommendList);
        recommendFriendsList.Clear();
        requestFriendsList.Clear();
        myFriendsList.Clear();
        blackList.Clear();
        blackListDic.Clear();
        canTakeCoinTime = 0;
        restSendCoinTime = 0;
    }

    #endregion

    #region 访问

    public bool CheckPlayerIsMyFriendsByID(ulong _id)
    {
        return GetSingleFriendData(_id) != null;
    }

    /// <summary>
    /// Linear scan on exact, case-sensitive name equality; the first match wins.
    /// </summary>
    public bool CheckPlayerIsMyFriends(string _name)
    {
        for (int i = 0; i < myFriendsList.Count; i++)
        {
            if (myFriendsList[i].friendsName == _name)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Reads only the dictionary, so it follows the last blacklist message even when blackList has
    /// not been rebuilt from it.
    /// </summary>
    public bool CheckPlayerIsBalckListByID(ulong _id)
    {
        return blackListDic.ContainsKey(_id);
    }

    /// <summary>
    /// 好友数据,不是好友时为null
    /// </summary>
    public FriendsData GetSingleFriendData(ulong _id)
    {
        // Linear search by id; if ids repeat, the first entry is returned.
        for (int i = 0; i < myFriendsList.Count; i++)
        {
            if (myFriendsList[i].friendsID == _id)
            {
                return myFriendsList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 好友或黑名单中该玩家的名字,都没有时为空串
    /// </summary>
    public string GetPlayerNameByID(ulong _id)
    {
        // Friends are checked first, so an id found in both places returns the friend's name.
        FriendsData friend = GetSingleFriendData(_id);
        if (friend != null)
        {
            return friend.friendsName;
        }
        // A lookup result that is null or not a BlacklistData gives the empty string.
        BlacklistData black = blackListDic[_id] as BlacklistData;
        return black == null ? string.Empty : black.blackListName;
    }

    #endregion

    #region S2C

    protected void S2C_GotFriendsList(Pt _info)
    {
        pt_friends_list_d17f pt = _info as pt_friends_list_d17f;
        if (pt != null)
        {
            // The list is replaced, not merged: a friend absent from this message is gone
            // afterwards.
            myFriendsList.Clear();
            for (int i = 0; i < pt.friends_info.Count; i++)
            {
                myFriendsList.Add(new FriendsData(pt.friends_info[i]));
            }
            canTakeCoinTime = (int)pt.take_coin_times;
            restSendCoinTime = (int)pt.send_coin_times;
            if (OnMyFriendsInfoUpdate != null)
            {
                OnMyFriendsInfoUpdate();
            }
        }
    }

    protected void S2C_GotBlackList(Pt _info)
    {
        pt_blacklist_info_d181 pt = _info as pt_blacklist_info_d181;
        if (pt != null)
        {
            blackListDic.Clear();
            for (int i = 0; i < pt.blacklist_list.Count; i++)
            {
                BlacklistData data = new BlacklistData(pt.blacklist_list[i]);
                // Entries with the same id overwrite each other, so the last one in the message is
                // kept.
                blackListDic[data.blackListID] = data;
            }
            if (OnBlackListInfoUpdate != null)
            {
                OnBlackListInfoUpdate();
            }
        }
    }

    /// <summary>
    /// 好友申请列表,有人申请时显示好友红点
    /// </summary>
    protected void S2C_GotApplyList(Pt _info)
    {
        pt_friend_apply_list_f009 pt = _info as pt_friend_apply_list_f009;
        if (pt != null)
        {
            requestFriendsList.Clear();
            for (int i = 0; i < pt.apply_info.Count; i++)
            {
                requestFriendsList.Add(new RequestFriendData(pt.apply_info[i]));
            }
            // The red point follows the list: any pending request turns it on, and an empty list
            // turns it off.
            if (pt.apply_info.Count > 0)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.Friend);
            }
            else
            {
                GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.Friend);
            }
            if (OnRequestFriendsUpdate != null)
            {
                OnRequestFriendsUpdate();
            }
        }
    }

    protected void S2C_GotRecommendList(Pt _info)
    {
        pt_recommend_friends_list_d109 pt = _info as pt_recommend_friends_list_d109;
        if (pt != null)
        {
            // Replaced wholesale like the other lists; listeners are told only after the refill.
            recommendFriendsList.Clear();
            for (int i = 0; i < pt.relation_info.Count; i++)
            {
                recommendFriendsList.Add(new RecommendData(pt.relation_info[i]));
            }
            if (OnRecommendFriendsUpdate != null)
            {
                OnRecommendFriendsUpdate();
            }
        }
    }

    #endregion

    #region C2S

    /// <summary>
    /// 请求好友/申请/黑名单/推荐列表
    /// </summary>
    public void C2S_RequestFriends(MyFriendActionType _type)
    {
        // Nothing here waits for the reply or takes an input lock; the list updates when the
        // server's list message is handled.
        pt_action_d002 msg = new pt_action_d002();
        msg.action = (int)_type;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 删除好友或移出黑名单
    /// </summary>
    public void C2S_RequestDelFriend(ulong _id, MyFriendActionType _type)
    {
        // The id travels in the data field, and _type picks the action; any enum value is passed
        // through unchanged.
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = (int)_type;
        msg.data = _id;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 申请加好友
    /// </summary>
    public void C2S_RequestAddFriend(ulong _id)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        // Same d003 form as the other id requests; only the action number differs.
        msg.action = 20036;
        msg.data = _id;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 按名字申请加好友
    /// </summary>
    public void C2S_RequestAddSearch(string _name)
    {
        pt_action_string_d004 msg = new pt_action_string_d004();
        // The name goes as text in the d004 message, so the server resolves the player.
        msg.action = 20037;
        msg.data = _name;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 拉入黑名单
    /// </summary>
    public void C2S_AddBlackListForId(ulong _id)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = 20038;
        msg.data = _id;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 赠送友情币
    /// </summary>
    public void C2S_RequestSendFriendCoin(ulong _id)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = 20039;
        msg.data = _id;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 领取友情币
    /// </summary>
    public void C2S_RequestTakeFriendCoin(ulong _id)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = 20040;
        msg.data = _id;
        NetMsgMng.SendMsg(msg);
    }

    #endregion
}
