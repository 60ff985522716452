/*
 * Lists the materials an exchange costs, one SynPartTipBoxItem per ItemValue, cloned from a
 * template into a grid and reused across calls.
 */
using System.Collections.Generic;
using UnityEngine;

public class SynPartTipBox : MonoBehaviour
{
    public SynPartTipBoxItem obtainSingle;
    public UIGrid grid;
    private List<SynPartTipBoxItem> obtainList = new List<SynPartTipBoxItem>();
    
    public void FillCostInfo(List<ItemValue> _list)
    {
        // Hiding all pooled items first means extras left from a longer earlier list stay hidden;
        // clones are added only when the list outgrows the pool.
        for (int index = 0; index < obtainList.Count; index++)
        {
            obtainList[index].gameObject.SetActive(false);
        }
        for (int i = 0; i < _list.Count; i++)
        {
            if (obtainList.Count <= i)
            {
                GameObject go = GameObject.Instantiate(obtainSingle.gameObject) as GameObject;
                go.SetActive(true);
                SynPartTipBoxItem obtainObj = go.GetComponent<SynPartTipBoxItem>();
                go.transform.parent = grid.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                obtainList.Add(obtainObj);
            }
            obtainList[i].gameObject.SetActive(true);
            obtainList[i].FillCostInfo(_list[i]);
        }
        grid.repositionNow = true;
    }
}
