/*
 * One exchange type's group of entries. SetData loads that type's rows, pools SingleGemItem clones
 * from the oneMallItem template and fills each with its row and the click callback. CreateNew
 * clones this group under a parent.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemSingleExchanage : MonoBehaviour
{

    public UIGrid point;
    public SingleGemItem oneMallItem;

    protected List<SingleGemItem> list = new List<SingleGemItem>();

    public void SetData(int _index, System.Action<ItemExchangeItemRef> _callback = null)
    {
        List<ItemExchangeItemRef> temppara = ConfigMng.Instance.GetItemExchangeItemRefTable(_index);

        // Without a callback nothing is refilled, and existing entries keep their old contents.
        if (_callback != null)
        {
            for (int i = 0; i < list.Count; i++)
            {
                list[i].gameObject.SetActive(false);
            }

            // Entries are reused by index; extra pooled entries stay hidden.
            for (int i = 0; i < temppara.Count; i++)
            {

                if (list.Count <= i)
                {
                    SingleGemItem tempItem = oneMallItem.CreateNew(point.transform);
                    list.Add(tempItem);
                }
                list[i].gameObject.SetActive(true);
                list[i].FillInfo(temppara[i], _callback);

            }
        }
    }

    public ItemSingleExchanage CreateNew(Transform _parent)
    {
        ItemSingleExchanage newObj = GameObject.Instantiate(this);
        // Local position and scale are reset after parenting, so the clone starts at the grid
        // origin at unit scale before Reposition.
        newObj.transform.parent = _parent;
        newObj.transform.localPosition = Vector3.zero;
        newObj.transform.localScale = Vector3.one;
        newObj.gameObject.SetActive(true);
        return newObj;
    }

}
