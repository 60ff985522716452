/*
 * Shows the friend manager's recommended-player list as cards in a grid. It redraws on open and on
 * each recommendation update event.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 推荐好友：列出服务器推荐的玩家，每张卡片可申请加好友
/// </summary>
public class RecommendWnd : SubWnd
{
    public UIGrid grid;
    public GameObject closeBtn;

    protected List<MyFriendSingle> items = new List<MyFriendSingle>();

    void Awake()
    {
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = (GameObject go) => { CloseUI(); };
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
    }

    /// <summary>
    /// Binding and unbinding must come in pairs so Refresh is not subscribed twice.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.newMyFriendMng.OnRecommendFriendsUpdate += Refresh;
        }
        else
        {
            GameCenter.newMyFriendMng.OnRecommendFriendsUpdate -= Refresh;
        }
    }

    /// <summary>
    /// Cards are pooled. All are hidden, then card i is refilled and shown for entry i, and new
    /// cards are made only past the end of the pool. Example: 5 cards and 3 entries show cards 0 to
    /// 2 and leave 3 and 4 hidden.
    /// </summary>
    protected void Refresh()
    {
        List<RecommendData> list = GameCenter.newMyFriendMng.recommendFriendsList;
        for (int i = 0; i < items.Count; i++)
        {
            items[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < list.Count; i++)
        {
            if (items.Count <= i)
            {
                items.Add(MyFriendSingle.CreateNewReconmend(list[i], grid.transform));
            }
            else
            {
                items[i].ReconmendSetData(list[i]);
                items[i].gameObject.SetActive(true);
            }
        }
        grid.Reposition();
    }
}
