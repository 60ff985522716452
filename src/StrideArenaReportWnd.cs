/*
 * Shows the player's daily stride arena log as a pooled list of report rows. Enabling the window
 * subscribes Setdata to arenaMng's OnGetRecordEvent and then sends the record request, so the list
 * is drawn when that event fires rather than right away. Setdata reads the log from the current
 * player's stride arena info, hides every pooled row, then reuses or creates one row per entry.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;
public class StrideArenaReportWnd : MonoBehaviour
{
    public UIGrid rewardPoint;
    public UIScrollView rewardscroll;
    public StrideArenaReportItem singlePrefab;
    protected List<StrideArenaReportItem> prefabList = new List<StrideArenaReportItem>();
    protected List<global_arena_daily_log> list = new List<global_arena_daily_log>();
 
    void OnEnable()
    {
        GameCenter.arenaMng.OnGetRecordEvent += Setdata;

        // Subscribing before sending the request means a quick reply still reaches Setdata.
        GameCenter.arenaMng.C2S_AskRecord();
    }

    void OnDisable()
    {
        GameCenter.arenaMng.OnGetRecordEvent -= Setdata;
    }
    void SetActive(GameObject go)
    {
        gameObject.SetActive(false);
    }

    void Setdata()
    {
        if (rewardPoint != null)
        {
            for (int j = 0; j < prefabList.Count; j++)
            {
                prefabList[j].gameObject.SetActive(false);
            }
            // The log comes from strideArenaMng, even though the refresh is triggered by
            // arenaMng's event.
            list = GameCenter.strideArenaMng.GetCurSinglePlayerStrideArenaInfo.daily_log;
            for (int i = 0; i < list.Count; i++)
            {
                if (prefabList.Count <= i)
                {
                    StrideArenaReportItem obj = CreateNew(rewardPoint.transform);
                    prefabList.Add(obj);
                }
                // CreateNew does not change the activation state the instantiated prefab has, so
                // each used row is activated here.
                prefabList[i].gameObject.SetActive(true);
                prefabList[i].SetData(list[i]);

            }
            rewardPoint.Reposition();
        }
        if (rewardscroll != null)
        {
            rewardscroll.SetDragAmount(0, 0.01f, false);
        }
    }
    StrideArenaReportItem CreateNew(Transform _parent)
    {

        StrideArenaReportItem obj = Instantiate(singlePrefab);
        obj.transform.parent = _parent;

        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;

        return obj;
    }
}
