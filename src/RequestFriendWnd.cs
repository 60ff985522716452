/*
 * Lists incoming friend requests in a grid, one RequestFriendSingle per request, and shows a
 * placeholder when there are none. Refresh runs on open and whenever the friend manager raises
 * OnRequestFriendsUpdate, which HandEvent subscribes and unsubscribes.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 好友申请：列出向自己申请加好友的玩家，每行可同意（加为好友）
/// </summary>
public class RequestFriendWnd : SubWnd
{
    public UIGrid grid;
    public RequestFriendSingle prefab;
    public GameObject closeBtn;
    public GameObject noRequest;

    protected List<RequestFriendSingle> items = new List<RequestFriendSingle>();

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

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.newMyFriendMng.OnRequestFriendsUpdate += Refresh;
        }
        else
        {
            GameCenter.newMyFriendMng.OnRequestFriendsUpdate -= Refresh;
        }
    }

    /// <summary>
    /// Rows are pooled: all are hidden, then the first list.Count rows are reused or created and
    /// filled, so with 5 rows and 3 requests rows 3 and 4 stay hidden and none are destroyed.
    /// </summary>
    protected void Refresh()
    {
        List<RequestFriendData> list = GameCenter.newMyFriendMng.requestFriendsList;
        if (noRequest != null)
        {
            noRequest.SetActive(list.Count <= 0);
        }
        for (int i = 0; i < items.Count; i++)
        {
            items[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < list.Count; i++)
        {
            if (items.Count <= i)
            {
                RequestFriendSingle item = Instantiate(prefab);
                // Parenting first, then resetting position and scale, keeps the new row at the
                // grid origin with unit scale.
                item.transform.parent = grid.transform;
                item.transform.localPosition = Vector3.zero;
                item.transform.localScale = Vector3.one;
                items.Add(item);
            }
            items[i].SetData(list[i]);
            items[i].gameObject.SetActive(true);
        }
        grid.Reposition();
    }
}
