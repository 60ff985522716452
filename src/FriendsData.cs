/*
 * Converts server friend and blacklist records into ActorData subclasses, one per record, copying
 * each field into public fields. Unsigned protocol values are cast to int, and flag values become
 * booleans.
 */
using UnityEngine;
using System;
using LitJson;
using st.net.NetBase;

public class FriendsData : ActorData
{
    public UInt64 friendsID;
    public int stage;
    public int vip;
    
    public string friendsName;
    public uint friendsLev;

    public int friendsCamp;
    public int friendsProp;

    public bool friendsState;
    public int friendsSceneID;
    public bool isCanSendCoin;    
    public int isReceiveCoin;

    public int lastLoginTime;

    public FriendsData(st.net.NetBase.friends_info _info)
    {
        friendsID = _info.uid;
        // The stage value comes from the record's time field.
        stage = (int)_info.time;
        vip = (int)_info.vip;

        friendsName = _info.name;
        friendsLev = _info.lev;

        friendsCamp = (int)_info.camp;
        friendsProp = (int)_info.prof;

        // Online state is true only when the state equals exactly 1.
        friendsState = _info.state == 1;
        friendsSceneID = (int)_info.scene_id;
        // The receive flag stays a raw int, while the give flag below becomes a bool that is true
        // only for 1.
        isReceiveCoin = (int)_info.fp_get_flag;
        isCanSendCoin = _info.fp_give_flag == 1;

        lastLoginTime = (int)_info.last_logout_time;
        
        // Sets the inherited headIconId, whereas BlacklistData stores its head id in its own
        // headId field.
        headIconId = (int)_info.headid;
    }
}


public class BlacklistData : ActorData
{
    public UInt64 blackListID;
    public string blackListName;
    public uint blackListLev;
    public uint blacklistRelife;

    public int blackListProp;
    public int headId;

    public BlacklistData(st.net.NetBase.blacklist_list _info)
    {
        blackListID = _info.blacklist_uid;

        blackListName = _info.blacklist_name;
        blackListLev = _info.blacklist_lev;
        blacklistRelife = _info.blacklist_relife;

        blackListProp = (int)_info.blacklist_prof;
        headId = (int)_info.blacklist_headid;
    }
}
