/*
 * A panel for peak attribute points. While enabled, it asks the manager for level info, fills at
 * once from the data already held, and refills on each level event; it unsubscribes when disabled.
 * Each fill lists every entry of the attribute class table with its allocated points, reusing
 * pooled rows and creating new ones only when the table outgrows the pool.
 */
using System.Collections.Generic;
using UnityEngine;

public class PeakednessSubWnd : MonoBehaviour
{
    public UIButton closeBtn;

    public UILabel curLegendaryAttrNumLab;

    public UIButton ruleBtn;
    public GameObject rulePanel;

    public UIGrid singleAttrPoint;
    public LegendaryLevelAttrItem singlePrefab;

    protected List<LegendaryLevelAttrItem> attrList = new List<LegendaryLevelAttrItem>();

    private void Awake()
    {
        if (ruleBtn != null)
        {
            UIEventListener.Get(ruleBtn.gameObject).onClick = OnClickRule;
        }

        if (closeBtn != null)
        {
            // Closing only deactivates the panel; OnDisable then removes the event subscription.
            UIEventListener.Get(closeBtn.gameObject).onClick = (GameObject a) => { gameObject.SetActive(false); };
        }
    }

    private void OnEnable()
    {
        if (rulePanel != null)
        {
            // The rule panel always starts hidden whenever this panel is enabled.
            rulePanel.SetActive(false);
        }

        GameCenter.legendaryLevelMng.C2S_AskLegendaryLevelInfo();
        // Filling at once from current data keeps the panel from staying blank until the reply
        // arrives.
        FillInfo();
        GameCenter.legendaryLevelMng.OnGetLegendaryLevelEvent += FillInfo;
    }

    private void OnDisable()
    {
        GameCenter.legendaryLevelMng.OnGetLegendaryLevelEvent -= FillInfo;
    }

    private void OnClickRule(GameObject go)
    {
        if(rulePanel != null)
        {
            rulePanel.SetActive(true);
        }
    }

    private void FillInfo()
    {
        if (curLegendaryAttrNumLab != null)
        {
            // Shows the inventory count for item id 5925.
            curLegendaryAttrNumLab.text = GameCenter.inventoryMng.GetNumberByID(5925).ToString();
        }

        if (singleAttrPoint != null)
        {
            for (int i = 0; i < attrList.Count; i++)
            {
                attrList[i].gameObject.SetActive(false);
            }
            FDictionary dataAll = ConfigMng.Instance.GetLegendaryLevelattributeClassRefTable();
            List<LegendaryLevelattributeClassRef> dataList = new List<LegendaryLevelattributeClassRef>();
            // The enumeration order of the table's Values sets the row order.
            foreach (LegendaryLevelattributeClassRef item in dataAll.Values)
            {
                dataList.Add(item);
            }

            for (int i = 0; i < dataList.Count; i++)
            {
                if (attrList.Count <= i)
                {
                    LegendaryLevelAttrItem go = singlePrefab.CreateNew(singleAttrPoint.transform);
                    attrList.Add(go);
                }
                attrList[i].gameObject.SetActive(true);
                // Each row is filled with 0 first, then filled again with the allocated value when
                // the manager's map has this id. Rows without an allocation therefore show 0, and
                // reused rows drop stale values.
                attrList[i].FillInfo(dataList[i], 0);
                if (GameCenter.legendaryLevelMng.legendaryLevelAttrList.ContainsKey(dataList[i].id))
                {
                    attrList[i].FillInfo(dataList[i], GameCenter.legendaryLevelMng.legendaryLevelAttrList[dataList[i].id]);
                }
            }

            singleAttrPoint.Reposition();
        }
    }
}
