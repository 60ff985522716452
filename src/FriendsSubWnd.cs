/*
 * Lists the player's friends as a pool of rows under a grid and reports which row the user clicks.
 * Refresh runs on open and on every OnMyFriendsInfoUpdate. It hides all pooled rows, fills or
 * creates one row per entry of newMyFriendMng.myFriendsList, clicks the first row and repositions
 * the grid. Clicks come back through GetData, which forwards the row's attached data to
 * OnFriendDataEvent.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class FriendsSubWnd : SubWnd
{
    public UIGrid grid;
    public MyFriendItem prefab;
    public GameObject NoLab;

    /// <summary>
    /// Raised with the clicked friend's data. If nothing has subscribed, the click is dropped.
    /// </summary>
    public Action<FriendsData> OnFriendDataEvent;

    /// <summary>
    /// Pooled rows keyed by list index. Keys are only ever added in order as 0, 1, 2 and so on, so
    /// Refresh can index 0..Count-1 directly. Rows are reused and never destroyed here.
    /// </summary>
    private Dictionary<int, MyFriendItem> allItems = new Dictionary<int, MyFriendItem>();

    private void Awake()
    {

    }

    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.newMyFriendMng.OnMyFriendsInfoUpdate += Refresh;
        }
        else
        {
            GameCenter.newMyFriendMng.OnMyFriendsInfoUpdate -= Refresh;
        }
    }

    private void GetData(GameObject _obj)
    {
        // The cast uses as, so a parameter that is not a FriendsData reaches subscribers as null.
        FriendsData data = UIEventListener.Get(_obj).parameter as FriendsData;
        if (OnFriendDataEvent != null)
        {
            OnFriendDataEvent(data);
        }
    }

    private void Refresh()
    {
        if (NoLab != null)
        {
            if (GameCenter.newMyFriendMng.myFriendsList.Count <= 0)
            {
                NoLab.gameObject.SetActive(true);
            }
            else
            {
                NoLab.gameObject.SetActive(false);
            }
        }

        for (var i = 0; i < allItems.Count; i++)
        {
            allItems[i].gameObject.SetActive(false);
        }

        for (var i = 0; i < GameCenter.newMyFriendMng.myFriendsList.Count; i++)
        {
            if (!allItems.ContainsKey(i))
            {
                MyFriendItem script = CreateNew(grid.transform);
                script.FriendsSetData(GameCenter.newMyFriendMng.myFriendsList[i], GetData);
                allItems.Add(i, script);
            }
            else
            {
                allItems[i].FriendsSetData(GameCenter.newMyFriendMng.myFriendsList[i], GetData);
                allItems[i].gameObject.SetActive(true);
            }
        }

        if (GameCenter.newMyFriendMng.myFriendsList.Count > 0)
        {
            // Selects the first row after each refresh. With an empty list no hidden stale row is
            // clicked.
            allItems[0].SendMessage("OnClick", allItems[0].gameObject, SendMessageOptions.DontRequireReceiver);
        }

        if (grid != null)
        {
            grid.Reposition();
        }
    }

    private MyFriendItem CreateNew(Transform _parent)
    {
        MyFriendItem script = GameObject.Instantiate(prefab);
        script.transform.parent = _parent;
        script.transform.localPosition = Vector3.zero;
        script.transform.localScale = Vector3.one;
        script.gameObject.SetActive(true);

        return script;
    }
}
