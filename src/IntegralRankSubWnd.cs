/*
 * Shows the item collection of the manager's current single goblin-treasure entry as a pooled grid
 * of item icons, refilled on every open; a close button closes the window.
 */
using UnityEngine;
using System.Collections.Generic;

public class IntegralRankSubWnd : SubWnd
{
    public UIButton closeBtn;
    public UIGrid pointItem;
    protected SingleGoblinTreasureInfo curGoblinTreasureInfo;
    protected List<ItemUI> listUI = new List<ItemUI>();
    
    private void Awake()
    {
        if (closeBtn != null)
        {
            // Wired once in Awake, so the handler is not added again on each open.
            UIEventListener.Get(closeBtn.gameObject).onClick = delegate(GameObject go) { this.CloseUI(); };
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        curGoblinTreasureInfo = GameCenter.goblinTreasureMng.CurSingleGoblinTreasureInfo;
        // With no current entry, it logs and returns, leaving any icons from the last open as they
        // were.
        if (curGoblinTreasureInfo == null)
        {
            Debug.LogError("数据不对哦  找小王！！！！");
            return;
        }
        
        FillItemCollection();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    private void FillItemCollection()
    {
        // Hides every pooled icon first. Each entry then reuses the icon at its index or creates
        // one under pointItem, so the pool only grows and surplus icons stay hidden.
        for (int i = 0; i < listUI.Count; i++)
        {
            listUI[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < curGoblinTreasureInfo.ItemCollection.Count; i++)
        {
            if (listUI.Count <= i)
            {
                ItemUI ui = ItemUI.CreatNew(pointItem.transform, Vector3.zero, Vector3.one, true);
                ui.FillInfo(curGoblinTreasureInfo.ItemCollection[i]);
                listUI.Add(ui);
            }
            else
            {
                listUI[i].gameObject.SetActive(true);
                listUI[i].FillInfo(curGoblinTreasureInfo.ItemCollection[i]);
            }
        }
        if (pointItem != null)
        {
            pointItem.Reposition();
        }
    }
}
