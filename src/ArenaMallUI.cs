/*
 * Lists the entries of one shop table and reuses row objects across calls. SetData does nothing
 * unless a callback is given. It then hides every pooled row, creates rows from oneMallItem under
 * the grid until there is one per entry, and shows and fills the first curData.Count rows, so rows
 * past the table's length stay hidden.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ArenaMallUI : MonoBehaviour {

    public UIGrid grid;
    public ArenaMallItemUI oneMallItem;

    protected List<ArenaMallItemUI> list = new List<ArenaMallItemUI>();
    public void SetData(int _index, Action<ArenaShopRef,int> _callback = null)
    {
        List<ArenaShopRef> curData = ConfigMng.Instance.GetArenaShopRefTable(_index);

        if (_callback != null)
        {
            for (int i = 0; i < list.Count; i++)
            {
                list[i].gameObject.SetActive(false);
            }

            for (int i = 0; i < curData.Count; i++)
            {
                if(list.Count <= i)
                {

                    ArenaMallItemUI obj = CreateNew(grid.transform);
                    list.Add(obj);
                }
                list[i].gameObject.SetActive(true);
                list[i].FillInfo(curData[i], _callback);
            }
        }


    }
    ArenaMallItemUI CreateNew(Transform _parent)
    {
        ArenaMallItemUI obj = GameObject.Instantiate(oneMallItem) as ArenaMallItemUI;
        obj.transform.parent = _parent;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        return obj;
    }
}
