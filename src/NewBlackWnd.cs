/*
 * Shows the blacklist as a pool of BlackListSingle rows and reports which entry is clicked.
 * BlackListSubWnd.Refresh runs on open and on each OnBlackListInfoUpdate. It rebuilds
 * newMyFriendMng.blackList from the BlackListDic values and sorts it with NewBlacklistComparer. It
 * then fills rows by index, reusing pooled rows and creating new ones as needed. Each row's
 * BlackListSetData writes the name, level and icons and attaches its BlacklistData as the click
 * parameter, which GetData reads back and passes to OnBlacklistDataEvent.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class BlackListSingle : MonoBehaviour 
{
    public UISpriteEx icon;
    public UISpriteEx bgicon;
    public UISpriteEx stageicon;
    public UILabel playerName;
    public UILabel lv;
    public GameObject blackListObj;

    /// <summary>
    /// Fills one row from info and wires its click. Icons are set only while reincarnationMng
    /// exists. The badge comes from the reward row chosen by relife and prop, and the head and
    /// frame come from the head-icon row for headId.
    /// </summary>
    public void BlackListSetData(BlacklistData info, UIEventListener.VoidDelegate _callback)
    {
        if (playerName != null)
        {
            // [b] is an NGUI bold tag, so the name renders bold.
            playerName.text = "[b]" + info.blackListName;
        }
        if (lv != null)
        {
            lv.text = ConfigMng.Instance.GetTextReplaceConfigRef(274).textReplace + info.blackListLev;
        }
        if (GameCenter.reincarnationMng != null)
        {
            ReincarnationRewardRef rewardRef = ConfigMng.Instance.GetReincarnationRewardRef((int)info.blacklistRelife, info.blackListProp);
            if (icon != null)
            {
                icon.spriteName = ConfigMng.Instance.GetPlayerHeadIconRef(info.headId).iconName;
            }
            if (bgicon != null)
            {
                bgicon.spriteName = ConfigMng.Instance.GetPlayerHeadIconRef(info.headId).frameIcon;
            }
            if (stageicon != null)
            {
                stageicon.spriteName = rewardRef.badge;
            }
        }

        // Removing before adding keeps exactly one subscription when the same pooled row is filled
        // again with the same callback, so one click raises one event.
        UIEventListener.Get(blackListObj).onClick -= _callback;
        UIEventListener.Get(blackListObj).onClick += _callback;
        // The parameter is overwritten on every fill, so a reused row reports the entry it
        // currently shows.
        UIEventListener.Get(blackListObj).parameter = info;
    }
}

public class BlackListSubWnd : SubWnd
{
    public UIGrid grid;
    public BlackListSingle prefab;
    public GameObject unBackObj;

    public Action<BlacklistData> OnBlacklistDataEvent;

    /// <summary>
    /// Rows keyed by index and added only in order from 0, so Refresh can index 0..Count-1
    /// directly.
    /// </summary>
    private Dictionary<int, BlackListSingle> allItems = new Dictionary<int, BlackListSingle>();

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
            GameCenter.newMyFriendMng.OnBlackListInfoUpdate += Refresh;
        }
        else
        {
            GameCenter.newMyFriendMng.OnBlackListInfoUpdate -= Refresh;
        }
    }

    private void GetData(GameObject _obj)
    {
        // A parameter that is not a BlacklistData is passed on as null.
        BlacklistData data = UIEventListener.Get(_obj).parameter as BlacklistData;
        if (OnBlacklistDataEvent != null)
        {
            OnBlacklistDataEvent(data);
        }
    }

    private void Refresh()
    {
        for (var i = 0; i < allItems.Count; i++)
        { 
            allItems[i].gameObject.SetActive(false);
        }

        // blackList is cleared and refilled from the dictionary on every refresh. It is a derived,
        // sorted copy, and anything written to it elsewhere is replaced here.
        FDictionary fdBLack = GameCenter.newMyFriendMng.BlackListDic;
        GameCenter.newMyFriendMng.blackList.Clear();
        foreach (object data in fdBLack.Keys)
        {
            GameCenter.newMyFriendMng.blackList.Add(fdBLack[data] as BlacklistData);
            GameCenter.newMyFriendMng.blackList.Sort(NewBlacklistComparer.Instance);
        }

        if (unBackObj != null)
        {
            // The empty marker reads blackList after it is rebuilt above, so it reflects the
            // current contents.
            unBackObj.SetActive(GameCenter.newMyFriendMng.blackList.Count <= 0);
        }

        for (var i = 0; i < GameCenter.newMyFriendMng.blackList.Count; i++)
        {   
            if (!allItems.ContainsKey(i))
            {
                BlackListSingle script = CreateNew(grid.transform);
                script.BlackListSetData(GameCenter.newMyFriendMng.blackList[i], GetData);
                allItems.Add(i, script);
            }
            else
            {
                allItems[i].BlackListSetData(GameCenter.newMyFriendMng.blackList[i], GetData);
                allItems[i].gameObject.SetActive(true);
            }
        }

        if (GameCenter.newMyFriendMng.blackList.Count > 0)
        {
            // Auto-selects the first row after each refresh. This checks the list rather than the
            // pool size, so with an empty list no hidden stale row is clicked.
            allItems[0].SendMessage("OnClick", allItems[0].gameObject, SendMessageOptions.DontRequireReceiver);
        }

        if (grid != null)
        {
            grid.Reposition();
        }
    }

    private BlackListSingle CreateNew(Transform _parent)
    {
        BlackListSingle script = GameObject.Instantiate(prefab);
        script.transform.parent = _parent;
        script.transform.localPosition = Vector3.zero;
        script.transform.localScale = Vector3.one;
        script.gameObject.SetActive(true);

        return script;
    }
}
