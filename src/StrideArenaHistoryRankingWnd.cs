/*
 * Shows last season's ranking in a fixed set of row items assigned in the editor. It refreshes on
 * enable and whenever OnStrideArenaLastRankListEvent fires. Each rank entry is shown in the row at
 * the same index.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;
public class StrideArenaHistoryRankingWnd : MonoBehaviour
{
    public UIButton closeBtn;
    /// <summary>
    /// Rows are not created at runtime, so the length of this list bounds how many entries the
    /// window can show.
    /// </summary>
    public List<StrideArenaHistoryRankingItem> list = new List<StrideArenaHistoryRankingItem>();
    // Use this for initialization
	void Awake ()
    {
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = SetActive;
        }
	}

    void OnEnable()
    {
        GameCenter.strideArenaMng.OnStrideArenaLastRankListEvent += SetData;  
        SetData();
    }

    void OnDisable()
    {
        GameCenter.strideArenaMng.OnStrideArenaLastRankListEvent -= SetData;  
    }
    void SetActive(GameObject go)
    {
        gameObject.SetActive(false);
    }

    void SetData()
    {
        // All rows are hidden first, so rows beyond the number of entries stay hidden.
        for(int i = 0;i < list.Count;i++)
        {
            list[i].gameObject.SetActive(false);
        }
        List<global_arena_last_ranklist_info> rankListData = GameCenter.strideArenaMng.GetLastRankList;
        for(int i = 0;i < rankListData.Count;i++)
        {
            list[i].gameObject.SetActive(true);
            list[i].SetData(rankListData[i]);
        }
    }
	
}
