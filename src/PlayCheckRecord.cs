/*
 * Shows the latest draw records as a list of at most ten rows under a grid. Rows are pooled by
 * index: each call hides them all, then refills and shows one row per record, creating a row from
 * the singleRecord template only the first time an index is needed.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayCheckRecord :MonoBehaviour{

    public UIGrid grid;
   
    public PlayCheckRecordSingle singleRecord;

    private Dictionary<int, PlayCheckRecordSingle> singleRecordItems = new Dictionary<int, PlayCheckRecordSingle>();

    public void ShowCheckRecord(PlayCircleInfo _info)
    {
        HideVipDesItems();
        int _count = _info.PlayCheckRecordList.Count;
        // Capped at ten: 14 records fill rows 0 to 9, and a later call with 3 records shows rows 0
        // to 2 and leaves 3 to 9 hidden.
        if (_count >= 10)
        {
            _count = 10;
        }
        for (int i = 0; i < _count; ++i)
        {
            if(!singleRecordItems.ContainsKey(i))
            {
                PlayCheckRecordSingle _single = CreateNew(_info.PlayCheckRecordList[i], grid.transform);
                _single.SetData(_info.PlayCheckRecordList[i]);
                singleRecordItems.Add(i,_single);
            }
            else
            {
                singleRecordItems[i].SetData(_info.PlayCheckRecordList[i]);
                singleRecordItems[i].gameObject.SetActive(true);
            }
        }
        if (grid!=null)
        {
            grid.Reposition();
        }
    }

    public PlayCheckRecordSingle CreateNew(st.net.NetBase.gamble_record _info, Transform _parent)
    {
        // Clones the template, parents it under the given transform and resets position and scale
        // so the grid can lay it out.
        PlayCheckRecordSingle temp = GameObject.Instantiate(singleRecord) as PlayCheckRecordSingle;
        temp.transform.parent = _parent;
        temp.transform.localPosition = Vector3.zero;
        temp.transform.localScale = Vector3.one;
        temp.gameObject.SetActive(true);
        return temp;
    }

    private void HideVipDesItems()
    {
        // Keys are added as 0, 1, 2 and so on in ShowCheckRecord, so looping from 0 to Count-1
        // reaches every pooled row.
        for (int i = 0; i < singleRecordItems.Count; ++i)
        {
            if(singleRecordItems[i]!=null)
            {
                singleRecordItems[i].gameObject.SetActive(false);
            }
        }
    }
}
