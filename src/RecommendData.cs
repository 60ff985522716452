/*
 * Converts recommendation and friend-request records from the server into ActorData subclasses.
 * Each constructor copies id, name, level and profession into its own fields and sets the
 * inherited headIconId.
 */
using UnityEngine;
using System;
using LitJson;
using st.net.NetBase;

public class RecommendData : ActorData
{
    public UInt64 recommendFriendsID;
    public string recommendFriendsName;
    public uint recommendFriendsLev;
    public uint recommendFriendsStage;

    public int recommendFriendsCamp;
    public int recommendFriendsProp;

    public RecommendData(st.net.NetBase.relation_info _info)
    {
        recommendFriendsID = _info.uid;
        recommendFriendsName = _info.name;
        recommendFriendsLev = _info.lev;
        // The stage value comes from the record's time field.
        recommendFriendsStage = _info.time;

        recommendFriendsCamp = (int)_info.camp;
        recommendFriendsProp = (int)_info.prof;
        
        headIconId = (int)_info.headid;
    }
}

public class RequestFriendData : ActorData
{
    public UInt64 requestFriendsID;
    public string requestFriendsName;
    public uint requestFriendsLev;
    public uint requestFriendsStage;

    public int requestFriendsCamp;
    public int requestFriendsProp;

    public RequestFriendData(st.net.NetBase.apply_info _info)
    {
        requestFriendsID = _info.uid;
        requestFriendsName = _info.name;
        requestFriendsLev = _info.lev;
        // For requests, the stage value comes from relife_time rather than time.
        requestFriendsStage = _info.relife_time;

        requestFriendsProp = (int)_info.prof;

        
        headIconId = (int)_info.headid;
    }
}
