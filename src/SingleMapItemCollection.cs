/*
 * Fills a fixed row of MapItemUI slots from a chapter's dungeon list, one slot per dungeon in
 * order, and hides the slots left over.
 */
using UnityEngine;
using System.Collections.Generic;

public class SingleMapItemCollection : MonoBehaviour
{
    public List<MapItemUI> mapItemCollection = new List<MapItemUI>();


    public void SetData(List<DungeonRef> _list)
    {
        // The list must not hold more entries than there are slots, or indexing past the slot list
        // throws.
        for (int i = 0; i < _list.Count; i++)
        {
            mapItemCollection[i].FillItemInfo(_list[i]);
            mapItemCollection[i].gameObject.SetActive(true);
        }
        for (int j = _list.Count; j < mapItemCollection.Count; j++)
        {
            mapItemCollection[j].gameObject.SetActive(false);
        }


    }
}
