/*
 * Reward message box whose button hides its own GameObject; HideItem deactivates every pooled
 * ItemUI in ItemCollection.
 */
using System.Collections.Generic;
using UnityEngine;

public class NewDailyMessegeBox : MonoBehaviour
{
    public UIButton btn;
    public UIGrid RewardPoint;
    public UIScrollView view;
    protected List<ItemUI> ItemCollection = new List<ItemUI>();

    void Awake()
    {
        if (btn != null)
        {
            // Assigning onClick replaces any handler set on that button before.
            UIEventListener.Get(btn.gameObject).onClick = CloseUI;
        }
    }

    private void CloseUI(GameObject _obj)
    {
        if (this.gameObject != null)
        {
            this.gameObject.SetActive(false);
        }
    }
    private void HideItem()
    {
        for (int i = 0; i < ItemCollection.Count; i++)
        {
            ItemCollection[i].gameObject.SetActive(false);
        }
    }

}
