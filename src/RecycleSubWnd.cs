/*
 * Shows the equipment queued for recycling and the experience it will return. The queue lives in
 * the inventory manager's recycleDictionary. Opening the window clears it, switches the bag into
 * recycle mode and subscribes to selection and clean events, and each selection redraws the fixed
 * item slots. The recycle button sends the request and then raises CleanRecycle, which empties the
 * queue, plays an effect over the filled slots and redraws. The quick-recycle button only forwards
 * to the manager's OnQuickRecycle handler.
 */
using System.Collections.Generic;
using UnityEngine;

public class RecycleSubWnd : SubWnd
{
    /// <summary>
    /// ItemUI
    /// </summary>
    public ItemUI[] items = new ItemUI[8];

    /// <summary>
    /// 回收得到的东西
    /// </summary>
    public GameObject ReturnItem;

    /// <summary>
    /// 回收得到的经验
    /// </summary>
    public UILabel returnExp;

    /// <summary>
    /// 回收按钮 
    /// </summary>
    public UIButton recycleBut;

    /// <summary>
    /// 特效
    /// </summary>
    public GameObject Effect;
	/// <summary>
	/// 一键回收按钮
	/// </summary>
	public UIButton quickRecycleBut;


	void Start()
	{
		if(recycleBut != null)
		{
			UIEventListener.Get(recycleBut.gameObject).onClick = OnClickRecycleBut;
		}
		
		if(quickRecycleBut != null)
		{
			UIEventListener.Get(quickRecycleBut.gameObject).onClick = OnClickQuickRec;
		}
	}

    protected override void OnOpen()
    {
        base.OnOpen();

        GameCenter.inventoryMng.OnSelectRecycle += RefreshItem;
        GameCenter.inventoryMng.CleanRecycle += CleanItem;
        // Clearing on open keeps earlier selections from carrying over into this session.
        GameCenter.inventoryMng.recycleDictionary.Clear();
        GameCenter.inventoryMng.CurBagFunType = BagFunType.Recycle;

        RefreshItem();
    }

    protected override void OnClose()
    {
        base.OnClose();

        GameCenter.inventoryMng.CleanRecycle -= CleanItem;
        GameCenter.inventoryMng.OnSelectRecycle -= RefreshItem;
    }


    private void OnDisable()
    {
        // Disabling the window also empties the queue and blanks the slots.
        GameCenter.inventoryMng.recycleDictionary.Clear();
        RefreshItem();
    }

    public void CleanItem() 
    {
        GameCenter.inventoryMng.recycleDictionary.Clear();
        // The effect plays before the redraw because PlayEff only decorates non-empty slots, and
        // after RefreshItem every slot would be empty.
        PlayEff();
        RefreshItem();
    }

    private void RefreshItem()
    {
        List<EquipmentInfo> infoList = new List<EquipmentInfo>();

        int returnExpCount = 0;  // 总得到的经验
        foreach (EquipmentInfo info in GameCenter.inventoryMng.recycleDictionary.Values)
        {
            EquipmentInfo _info;
            _info = info;
            infoList.Add(_info);

            // Items marked add_dress are shown in a slot but add no experience.
            if (_info.ActionType == EquipActionType.add_dress)
            {
                continue;
            }
            // Each counted item contributes price times stack size, and the total is shown
            // multiplied by 10: price 4 with a stack of 3 adds 12 and displays as 120.
            returnExpCount += (_info.Price * _info.StackCurCount);
        }

        // Past capacity, the error is logged and the slots keep their previous contents.
        if (infoList.Count > items.Length)
        {
            Debug.LogError("回收物品过多！");
            return;
        }

        for (int i = 0; i < infoList.Count; ++i)
        {
            if (items[i] != null)
            {
                items[i].FillInfo(infoList[i]);
                items[i].isrecycle = true;
                items[i].ShowTooltip = false;
            }
        }

        // Slots beyond the queue are filled with null so items from an earlier redraw are cleared.
        for (int i = infoList.Count; i < items.Length; ++i)
        {
            if (items[i] != null)
            {
                items[i].FillInfo(null);
            }
        }

        // The reward area is shown only while something is queued, and its experience text is
        // updated only in that case.
        if (GameCenter.inventoryMng.recycleDictionary.Count > 0)
        {
            if (ReturnItem != null)
            {
                ReturnItem.SetActive(true);
            }
            if (returnExp != null)
            {
                returnExp.text = (returnExpCount * 10).ToString();
            }
        }
        else
        {
            if (ReturnItem != null)
            {
                ReturnItem.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 特效
    /// </summary>
    private void PlayEff() 
    {
        foreach (ItemUI item in items)
        {
            if (item != null && !item.IsEmtpy)
            {
                // Each copy is parented under its slot at the local origin and takes the
                // template's scale.
                GameObject gameObj = GameObject.Instantiate(Effect) as GameObject;
                gameObj.transform.parent = item.transform;
                gameObj.transform.localPosition = Vector3.zero;
                gameObj.transform.localScale = Effect.transform.localScale;
                gameObj.SetActive(true);
            }
        }
    }

    private void OnClickRecycleBut(GameObject obj)
    {
        if (GameCenter.inventoryMng.recycleDictionary.Count > 0)
        {
            GameCenter.inventoryMng.C2S_Recycle();
            // Clearing goes through the event, so this window's CleanItem and any other subscriber
            // run. The null check covers the case of no subscribers.
            if (GameCenter.inventoryMng.CleanRecycle != null)
            {
                GameCenter.inventoryMng.CleanRecycle();
            }
        }
    }
	
	void OnClickQuickRec(GameObject obj)
	{
		// Does nothing when no handler is subscribed.
		if(GameCenter.inventoryMng.OnQuickRecycle != null)
		{
			GameCenter.inventoryMng.OnQuickRecycle();
		}
	}
}
