/*
 * Shows the stride arena daily-task rewards for the current player. The list is redrawn when the
 * window is enabled and whenever strideArenaMng raises OnSingleStrideArenaInfoEvent. Setdata takes
 * the reward configs for the player's rank and the player's task states. It fills a pool of rows,
 * one per task state, and pairs each state with the config that has the same id. Rows are reused
 * across refreshes and are only created when the pool is too short.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

public class EveryDayRewardWnd : MonoBehaviour
{
    public UIButton closeBtn;
    public UILabel myhonorLab;
    public UIGrid rewardPoint;
    public EveryDayRewardItem singlePrefab;
    public UIScrollView rewardscroll;
    /// <summary>
    /// Reward configs for the player's rank, replaced on each refresh.
    /// </summary>
    protected List<StrideArenaeverydayRef> dataList = new List<StrideArenaeverydayRef>();
    protected List<global_arena_daily_task> dataStateList = new List<global_arena_daily_task>();
    /// <summary>
    /// Pool of rows that grows on demand and is never shrunk; rows beyond the current task count
    /// stay hidden.
    /// </summary>
    protected List<EveryDayRewardItem> prefabList = new List<EveryDayRewardItem>();
	// Use this for initialization
	void Awake ()
    {
        if (closeBtn != null)
        {
            // Clicking close hides the window, which runs OnDisable and drops the event
            // subscription.
            UIEventListener.Get(closeBtn.gameObject).onClick = SetActive;
        }
	}

    void OnEnable()
    {
        GameCenter.strideArenaMng.OnSingleStrideArenaInfoEvent += Setdata;  
        Setdata();
    }

    void OnDisable()
    {
        GameCenter.strideArenaMng.OnSingleStrideArenaInfoEvent -= Setdata;  
    }
    void SetActive(GameObject go)
    {
        gameObject.SetActive(false);
    }

    void Setdata()
    {
        dataList = ConfigMng.Instance.GetStrideArenaeverydayList(GameCenter.strideArenaMng.GetCurSinglePlayerStrideArenaInfo.rank);
        dataStateList = GameCenter.strideArenaMng.GetCurSinglePlayerStrideArenaInfo.daily_task;
        if (myhonorLab != null)
        {
            myhonorLab.text = GameCenter.strideArenaMng.GetCurSinglePlayerStrideArenaInfo.daily_honor.ToString();
        }
        if (rewardPoint != null)
        {

            // Every pooled row is hidden first, so rows left over from a longer earlier list do
            // not stay visible.
            for (int j = 0; j < prefabList.Count; j++)
            {
                prefabList[j].gameObject.SetActive(false);
            }
            for (int i = 0; i < dataStateList.Count; i++)
            {
                if (prefabList.Count <= i)
                {
                    EveryDayRewardItem obj = CreateNew(rewardPoint.transform);
                    prefabList.Add(obj);
                }
                else
                {
                    prefabList[i].gameObject.SetActive(true);
                }
                // A state with no config of matching id gets no SetData call, so its row keeps
                // whatever it showed before.
                for (int j = 0; j < dataList.Count; j++)
                {
                    if (dataList[j].id == dataStateList[i].id)
                    {
                        prefabList[i].SetData(dataList[j], dataStateList[i]);
                    }
                }
      

            }
            rewardPoint.Reposition();
        }
        if (rewardscroll != null)
        {
            // After the grid is rebuilt, the scroll view is moved back near the start of its
            // vertical range.
            rewardscroll.SetDragAmount(0,0.01f,false);
        }
    }
    EveryDayRewardItem CreateNew(Transform _parent)
    {
        EveryDayRewardItem obj = Instantiate(singlePrefab);
        obj.transform.parent = _parent;

        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        obj.gameObject.SetActive(true);
        return obj;
    }
	
}
