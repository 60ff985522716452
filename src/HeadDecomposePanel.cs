/*
 * Lists the head-icon items in the backpack and recycles all of them at once. UpdatePanel shows
 * the panel, reloads the list from the inventory manager and fills pooled ItemUI cells. While
 * enabled, the panel is subscribed to backpack updates, so any backpack change rebuilds the list.
 * The decompose button puts every listed item into the shared recycle dictionary and sends the
 * recycle request.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 头像分解：列出背包中可用的头像道具，点分解按钮把它们全部回收
/// </summary>
public class HeadDecomposePanel : MonoBehaviour
{
    public UIGrid itemGrid;
    public UIButton decomposeBtn;
    public UIButton closeBtn;
    public GameObject noItem;

    protected List<ItemUI> itemList = new List<ItemUI>();
    protected List<EquipmentInfo> headItems = new List<EquipmentInfo>();

    void Awake()
    {
        if (decomposeBtn != null)
        {
            UIEventListener.Get(decomposeBtn.gameObject).onClick = OnClickDecompose;
        }
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = (GameObject go) => { gameObject.SetActive(false); };
        }
    }

    void OnEnable()
    {
        GameCenter.inventoryMng.OnBackpackUpdate += UpdatePanel;
    }

    void OnDisable()
    {
        GameCenter.inventoryMng.OnBackpackUpdate -= UpdatePanel;
    }

    public void UpdatePanel()
    {
        gameObject.SetActive(true);
        headItems = GameCenter.inventoryMng.GetHeadIconItemList();
        if (noItem != null)
        {
            noItem.SetActive(headItems.Count <= 0);
        }
        // Cells are pooled. All are hidden first, then only the first headItems.Count cells are
        // reused or created and shown, e.g. 5 cells and 3 items leave cells 3 and 4 hidden.
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].gameObject.SetActive(false);
        }
        if (itemGrid != null)
        {
            for (int i = 0; i < headItems.Count; i++)
            {
                if (itemList.Count <= i)
                {
                    itemList.Add(ItemUI.CreatNew(itemGrid.transform, Vector3.zero, Vector3.one, true));
                }
                itemList[i].gameObject.SetActive(true);
                itemList[i].FillInfo(headItems[i]);
            }
            itemGrid.Reposition();
        }
    }

    protected void OnClickDecompose(GameObject _go)
    {
        if (headItems.Count <= 0)
        {
            return;
        }
        // The dictionary is cleared first, so the request carries only the listed head items.
        GameCenter.inventoryMng.recycleDictionary.Clear();
        for (int i = 0; i < headItems.Count; i++)
        {
            GameCenter.inventoryMng.recycleDictionary[headItems[i].InstanceID] = headItems[i];
        }
        GameCenter.inventoryMng.C2S_Recycle();
    }
}
