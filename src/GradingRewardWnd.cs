/*
 * Lists the season dan rewards from the config table, with one GradingRewardItem per table entry.
 * The list is rebuilt each time the window is enabled. It subscribes to no events, so it refreshes
 * only on enable. Rows come from a pool that is hidden first and reused by position, and new rows
 * are created when the table has more entries than the pool.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

public class GradingRewardWnd : MonoBehaviour
{
    public UIButton closeBtn;
    public UIGrid rewardPoint;
    public GradingRewardItem singlePrefab;
    public UIScrollView rewardscroll;
    protected List<GradingRewardItem> prefabList = new List<GradingRewardItem>();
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
        Setdata(); 
    }

    void SetActive(GameObject go)
    {
        gameObject.SetActive(false);
    }

    void Setdata()
    {
        // The foreach below reads every value in the table as a StrideArenadanRef, and rows follow
        // the table's enumeration order.
        FDictionary dataList = ConfigMng.Instance.GetStrideArenaSeasonRewardTable();
        if (rewardPoint != null)
        {
            for(int j = 0;j < prefabList.Count;j++)
            {
                prefabList[j].gameObject.SetActive(false);
            }
            // index counts entries so that each table value maps to the pooled row at the same
            // position.
            int index = 0;
            foreach (StrideArenadanRef item in dataList.Values)
            {
                if (prefabList.Count <= index)
                {
                    GradingRewardItem obj = CreateNew(rewardPoint.transform);
                    prefabList.Add(obj);
                }
                else
                {
                      prefabList[index].gameObject.SetActive(true);
                }

                prefabList[index].SetData(item);
                index++;
            }
            rewardPoint.Reposition();
        }
        if (rewardscroll != null)
        {
            // The scroll view is moved back near the start of its vertical range after the grid is
            // laid out.
            rewardscroll.SetDragAmount(0,0.01f,false);
        }
    }
    GradingRewardItem CreateNew(Transform _parent)
    {
        GradingRewardItem obj = Instantiate(singlePrefab);
        obj.transform.parent = _parent;

        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        obj.gameObject.SetActive(true);
        return obj;
    }
	
}
