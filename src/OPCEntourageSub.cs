/*
 * Entourage tab of the preview window. When the preview manager raises OnGotCurAskOpcInfo, Refresh
 * wraps each entry of its EntourageList in a NewEntourageInfo and hides all existing rows. It then
 * reuses or clones the entourage template so that row z shows entry z. Finally it repositions the
 * grid and shows the empty marker when the list has no entries.
 */
using System.Collections.Generic;
using UnityEngine;

public class OPCEntourageSub : SubWnd
{
    public UIGrid grid;

    public EntourageSingle entourage;

    public GameObject emptyObj;

    private List<EntourageSingle> entourageList = new List<EntourageSingle>();

    // Use this for initialization
    void Start () {
	
	}

    protected override void HandEvent(bool _bind)
    {
        // Binding adds Refresh and unbinding removes the same handler, so matched calls leave at
        // most one subscription.
        base.HandEvent(_bind);

        if (_bind)
        {
            GameCenter.previewManager.OnGotCurAskOpcInfo += Refresh;
        }
        else
        {
            GameCenter.previewManager.OnGotCurAskOpcInfo -= Refresh;
        }
    }

    void Refresh()
    {
        List<NewEntourageInfo> list = new List<NewEntourageInfo>();
        List<st.net.NetBase.entourage_info_list> tempList = GameCenter.previewManager.EntourageList;

        for (int i = 0; i < tempList.Count; i++)
        {
            NewEntourageInfo info = new NewEntourageInfo(tempList[i]);
            list.Add(info);
        }

        for (int k = 0; k < entourageList.Count; k++)
        {
            entourageList[k].gameObject.SetActive(false);
        }
        for (int z = 0; z < list.Count; z++)
        {
            // Count < z + 1 means no row exists at index z yet. Because z rises by one, one clone
            // is appended per missing index; for example, 2 rows and 4 entries clone rows for z =
            // 2 and z = 3.
            if (entourageList.Count < z + 1)
            {
                GameObject go = GameObject.Instantiate(entourage.gameObject) as GameObject;
                EntourageSingle single = go.GetComponent<EntourageSingle>();
                go.transform.parent = grid.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                entourageList.Add(single);
            }
            entourageList[z].gameObject.SetActive(true);
            entourageList[z].FillInfo(list[z]);
        }
        if (grid != null)
        {
            grid.Reposition();
        }
        if (emptyObj != null)
        {
            // The empty marker is shown exactly when the server list has no entries.
            emptyObj.SetActive(list.Count == 0);
        }
    }
}
