/*
 * Shows a list of item sources by cloning the obtainSingle template into a grid and reusing the
 * clones across calls. It hides itself when the close button is clicked or when any source entry
 * navigates away.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObtainTipBox : MonoBehaviour
{
    public GameObject closeBtn;
    public ObtainObject obtainSingle;
    public UIGrid grid;
    private List<ObtainObject> obtainList = new List<ObtainObject>();


    private void Awake()
    {
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = CloseThis;
        }
    }

    public void FillSourceList(List<SourceRef> sourceRefList)
    {
        // Every pooled entry is hidden first, so entries beyond the new list's length stay hidden;
        // an empty list leaves the grid showing nothing.
        for (int index = 0; index < obtainList.Count; index++)
        {
            obtainList[index].gameObject.SetActive(false);
        }
        for (int i = 0; i < sourceRefList.Count; i++)
        {
            if (obtainList.Count <= i)
            {
                GameObject go = GameObject.Instantiate(obtainSingle.gameObject) as GameObject;
                go.SetActive(true);
                ObtainObject obtainObj = go.GetComponent<ObtainObject>();
                go.transform.parent = grid.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                obtainList.Add(obtainObj);
            }
            obtainList[i].gameObject.SetActive(true);
            obtainList[i].FillSource(sourceRefList[i]);
            // Removing the handler before adding it keeps exactly one CloseThis subscription on
            // entries that are reused.
            obtainList[i].OnClick -= CloseThis;
            obtainList[i].OnClick += CloseThis;
        }
        grid.repositionNow = true;
    }

    protected void CloseThis(GameObject obj)
    {
        gameObject.SetActive(false);
    }


}
