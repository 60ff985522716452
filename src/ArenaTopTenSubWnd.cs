/*
 * Lists the arena top ten in a grid, sorted with AreaComparer, and redraws on every enable and
 * each OnGetArenaEvent until it is disabled. Row objects are kept between fills and indexed by
 * list position.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

public class ArenaTopTenSubWnd : MonoBehaviour
{
    public UIGrid grid;
    public ArenaPlayerItemUI arenaPlayerItemUI;

    public GameObject closeBtn;

    /// <summary>
    /// Keys are list positions 0..n-1, which lets the hide loop index them by count.
    /// </summary>
    Dictionary<int, ArenaPlayerItemUI> allItems = new Dictionary<int, ArenaPlayerItemUI>();

    void Awake()
    {
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = (GameObject x) =>
            {
                this.gameObject.SetActive(false);
            };
        }
    }

    void OnEnable()
    {
        // Fills at once because the event may not fire again. It subscribes only while visible and
        // unsubscribes in OnDisable.
        FillInfo();
        GameCenter.arenaMng.OnGetArenaEvent += FillInfo;
    }

    void OnDisable()
    {
        GameCenter.arenaMng.OnGetArenaEvent -= FillInfo;
    }

    void FillInfo()
    {
        //先隐藏所有
        for (int i = 0; i < allItems.Count; i++)
        {
            if (allItems[i] != null)
            {
                allItems[i].gameObject.SetActive(false);
            }
        }
        //再排序
        GameCenter.arenaMng.ArenaData.topTenList.Sort(AreaComparer.Instance);
        //创建出所有Item
        for (int i = 0; i < GameCenter.arenaMng.ArenaData.topTenList.Count; i++)
        {
            if (!allItems.ContainsKey(i))
            {
                ArenaPlayerItemUI taskItemUI = CreateNew(grid.transform);
                // Each row also gets the player's challenge count, which is passed unchanged to
                // every row.
                taskItemUI.SetData(GameCenter.arenaMng.ArenaData.topTenList[i], GameCenter.arenaMng.ArenaData.challengeNum);
                allItems.Add(i, taskItemUI);
            }
            else
            {
                allItems[i].SetData(GameCenter.arenaMng.ArenaData.topTenList[i], GameCenter.arenaMng.ArenaData.challengeNum);
            }
            allItems[i].gameObject.SetActive(true);
        }
        if (grid != null)
        {
            grid.Reposition();
        }
    }
    private ArenaPlayerItemUI CreateNew(Transform _parent)
    {
        if (arenaPlayerItemUI == null)
        {
            return null;
        }
        if (_parent == null)
        {
            return null;
        }
        ArenaPlayerItemUI newItem = Instantiate(arenaPlayerItemUI) as ArenaPlayerItemUI;
        newItem.transform.parent = _parent;
        newItem.transform.localPosition = Vector3.zero;
        newItem.transform.localScale = Vector3.one;
        return newItem;
    }
}
