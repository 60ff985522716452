/*
 * Exchange list window that rebuilds on every enable. It hides the confirm panel and creates one
 * ItemSingleExchanage per exchange type, from 1 to the configured type count. Rows come from a
 * pool cloned from singlepoint, and leftover rows stay hidden. Every entry's click goes to SetBuy,
 * which opens the confirm panel with that table row.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemExchangeItemPanel : MonoBehaviour
{
    public UIButton closeBtn;

    public UIGrid point;

    public ItemExchangeItemConfirmPanel confirmPanel;


    public ItemSingleExchanage singlepoint;
    protected List<ItemSingleExchanage> itemColl = new List<ItemSingleExchanage>();

    void Awake()
    {
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = (v) =>
            {
                this.gameObject.SetActive(false);
            };
        }
    }

    void OnEnable()
    {
        if (confirmPanel != null)
        {
            confirmPanel.gameObject.SetActive(false);
        }
        FillInfo();
    }

    void FillInfo()
    {
        int tyoeCount = ConfigMng.Instance.GetItemExchangeItemRefTypeCount();

        // Hiding all rows before re-enabling the needed ones keeps leftovers hidden when the type
        // count shrinks.
        for (int i = 0; i < itemColl.Count; i++)
        {
            itemColl[i].gameObject.SetActive(false);
        }
        for (int i = 1; i <= tyoeCount; i++)
        {
            // Pool slot i - 1 serves type i; a row is cloned only when the pool is short.
            if (itemColl.Count < i)
            {
                ItemSingleExchanage tempdredgeWnd = singlepoint.CreateNew(point.transform);
                itemColl.Add(tempdredgeWnd);
            }
            itemColl[i - 1].gameObject.SetActive(true);
            itemColl[i - 1].SetData(i, SetBuy);
        }
        if (point != null)
        {
            // The grid is repositioned after the active set changes, so hidden rows leave no gaps.
            point.Reposition();
        }
    }

    void SetBuy(ItemExchangeItemRef data)
    {
        if (confirmPanel != null)
        {
            confirmPanel.gameObject.SetActive(true);
            confirmPanel.SetBuyInfo(data);
        }
    }


}
