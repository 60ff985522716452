/*
 * Popup for a newly obtained equipment item with a countdown. FillNewItem fills the icon and
 * fight-power gain and restarts the timer. Update counts the timer down and, when it expires,
 * either uses the item or closes the popup for OldSort 203. The use button uses the item after a
 * short delay and closes the popup unless a reward box is pending. Backpack updates refresh the
 * shown stack while the popup is enabled.
 */
using UnityEngine;
using System.Collections;

public class BetterItemTip : MonoBehaviour {

    public ItemUI curShowItem;
    public UILabel countdown;
    public UILabel fightPromote;
    /// <summary>
    /// Countdown length in seconds, reloaded into curTime for each new item.
    /// </summary>
    public int downTime = 5;
    public UnityEngine.GameObject useItem;

    private EquipmentInfo curEquipInfo = null;


    private float curTime;
    /// <summary>
    /// Makes the expiry action in Update run once for each FillNewItem.
    /// </summary>
    private bool countdownHandled = false;

    void Awake()
    {
        if (useItem != null) 
        {
            UIEventListener.Get(useItem).onClick = UseItemQuickDelay; 
        }
        curTime = downTime;
    }

    void OnEnable()
    {
        GameCenter.inventoryMng.OnBackpackUpdate -= RefreshItemnNum; 
        GameCenter.inventoryMng.OnBackpackUpdate += RefreshItemnNum;
    }

    void OnDisable()
    {
        GameCenter.inventoryMng.OnBackpackUpdate -= RefreshItemnNum;
    }


    
    public void FillNewItem(EquipmentInfo info)
    {
        curEquipInfo = info;

        if (curTime > 0)
        {
            // Stops any coroutine started on this behaviour before the timer restarts.
            StopAllCoroutines();
        }

        curTime = downTime;
        countdownHandled = false;
        Debug.LogWarning("excute");

        if (curShowItem != null)
        {
            curShowItem.FillInfo(curEquipInfo);
            curShowItem.ShowTooltip = false;
            curShowItem.ShowName();
        }

        if (fightPromote != null)
        {
            int pow = 0;
            EquipmentInfo curEquip=null;
            // If the slot is already worn, the gain comes from InheritOther against the worn
            // piece; otherwise the item's own EquipSlotGs is used. Only a positive gain is shown.
            if (GameCenter.inventoryMng.EquipDictionary.ContainsKey(curEquipInfo.Slot))
            {
                curEquip = GameCenter.inventoryMng.EquipDictionary[curEquipInfo.Slot];
                pow = curEquipInfo.InheritOther(curEquip);
            }
            else
            {
                pow = curEquipInfo.EquipSlotGs;
            }

            if ( pow > 0)
            {
                fightPromote.gameObject.SetActive(true);
                fightPromote.text = pow.ToString();
            }
            else
            {
                fightPromote.gameObject.SetActive(false);
                fightPromote.text = string.Empty;
            }
        }

        // Name cards and the two summon families close the popup at once.
        if (curEquipInfo.Family == EquipmentFamily.NAMECARD || curEquipInfo.Family == EquipmentFamily.CAMPCALLED || curEquipInfo.Family == EquipmentFamily.GUILDCALLED)
	    {
	        CloseThis();
	    }
	}

    protected void UseItemQuickDelay(GameObject _obj)
    {
        // Calls UseItemQuick by name 0.1 seconds later.
        Invoke("UseItemQuick",0.1f);
    }


    protected void UseItemQuick()
    {
        // Single items and stacks that cannot be batch-used go through TryToUse; other stacks use
        // TryUseBatch.
        if (curEquipInfo.StackCurCount <= 1)
        {
            InventoryUtility.TryToUse(curEquipInfo);
        }
        else
        {
            if (curEquipInfo.CanUseBatch)
            {
                InventoryUtility.TryUseBatch(curEquipInfo);
            }
            else
            {
                InventoryUtility.TryToUse(curEquipInfo);
            }
        }

        // The popup stays open while the inventory reports a reward box.
        bool isGetBox = GameCenter.inventoryMng.JugeIsHaveRewardBox();
        if (!isGetBox)
        {
            CloseThis();
        }
    }

        //当倒数计时结束时如果仍旧装备在身上，则关闭此界面
	protected IEnumerator CloseTip()
	{
	    // Shows whole seconds, waits one second per step, then closes if the slot is already
	    // equipped or OldSort is 203, and otherwise uses the item.
	    while (curTime > 0)
	    {
            Debug.LogError("123");

	        if (countdown != null)
	        {
                countdown.text = curTime.ToString();
	        }
            else
            {
                Debug.LogError("null");
            }

            yield return new WaitForSeconds(1);
            curTime--;
	    }
        
        if (GameCenter.inventoryMng.EquipDictionary.ContainsKey(curEquipInfo.Slot) == true || curEquipInfo.OldSort == 203)
        {
            CloseThis();
        }
        else
        {
            UseItemQuick();
        }
	}

    void Update()
    {
        if (curTime > 0)
        {
            if (countdown != null)
            {
                // Example: with downTime 5 the label reads 5 on the first frame, then 4 as soon as
                // curTime drops below 5.
                countdown.text = ((int)curTime).ToString();
            }
            else
            {
                Debug.LogError("null");
            }
            curTime -= Time.deltaTime;
        }
        else if (!countdownHandled)
        {
            countdownHandled = true;
            // Items with OldSort 203 are never used automatically on expiry.
            if (curEquipInfo.OldSort == 203)
            {
                CloseThis();
            }
            else
            {
                UseItemQuick();
            }
        }
    }

    /// <summary>
    /// 如果物品被使用点那么这个窗口也应该关闭
    /// </summary>
    public void CheckItemHadUse()
    {
        // Closes once the inventory no longer reports the item in the bag.
        if (GameCenter.inventoryMng.IsEquipInBag(curEquipInfo) == false)
        {
            CloseThis();
        }
    }

    //如果装备已经使用了那么这个窗口就应该关闭了。或者当物品数量小于1时
    protected void RefreshItemnNum()
    {
        if (curShowItem != null && curEquipInfo != null)
        {
            EquipmentInfo info;
            if (GameCenter.inventoryMng.BackPackDictionary.ContainsKey(curEquipInfo.InstanceID) == true)
            {
                info = GameCenter.inventoryMng.BackPackDictionary[curEquipInfo.InstanceID];
            }
            else
            {
                info = null;
            }
            // Refills the icon only when the item is still in the backpack with a positive stack;
            // otherwise the display is left unchanged and the popup stays open.
            if (info != null && info.StackCurCount > 0)
            {
                curShowItem.FillInfo(info);
                curShowItem.ShowTooltip = false;
                curShowItem.ShowName();
            } 
        }
    }


    public void CloseThis()
    {
        gameObject.SetActive(false);
    }


    public void ClickCloseThis()
    {
        // The close is delayed 0.1 seconds and goes through DelayCloseThis.
        Invoke("DelayCloseThis", 0.1f);
    }

    void DelayCloseThis()
    {
        gameObject.SetActive(false);
    }
}
