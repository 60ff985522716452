/*
 * Renders one exchange entry from a server description: a pooled row of reward icons, a pooled row
 * of required-item icons, and the remaining-times label. Awake binds the button to send the claim
 * request for the entry's task_id, so FillData must have stored curData before any click. FillData
 * compares inventory counts with each requirement and shows exactly one of the claimed marker, the
 * exchange button or the not-achieved marker. CreatNew clones whatever instance it is called on
 * and parents the copy under a given transform.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExchangeActivityItem : MonoBehaviour
{
    public UIButton getBtn;
    public GameObject geted;
    public GameObject notAchieve;
    public UIGrid needItemGrid;
    public GameObject getItemPoint;


    public UILabel restExchangeNum;
    /// <summary>
    /// Entry last passed to FillData; the click handler reads its task_id.
    /// </summary>
    protected st.net.NetBase.act_literature_collection_des curData;
    /// <summary>
    /// Pooled icon views for required items and for rewards; they are reused by index across
    /// FillData calls and are only ever added to, never destroyed.
    /// </summary>
    protected List<ItemUI> needItem = new List<ItemUI>();
    protected List<ItemUI> getItemUis = new List<ItemUI>();

    void Awake()
    {
        if (getBtn != null)
        {
            UIEventListener.Get(getBtn.gameObject).onClick = delegate(GameObject go)
            {
                GameCenter.storyRewardMng.C2S_AskExchangeReward(curData.task_id);
            };
        }
    }

	public void FillData(st.net.NetBase.act_literature_collection_des _data)
    {
        curData = _data;
        // Remaining exchanges, e.g. max_times 3 and times 1 give 2; 0 means the entry is used up.
        uint restNum = _data.max_times - _data.times;
        if (restExchangeNum != null)
        {
            restExchangeNum.text = restNum.ToString(); //兑换剩余次数
        }
        // Hide every pooled reward view first; only the ones filled below are shown again, so
        // surplus views from a longer earlier list stay hidden.
        for (int i = 0, imax = getItemUis.Count; i < imax; i++)
        {
            getItemUis[i].gameObject.SetActive(false);
        }
        for(int i = 0,imax = _data.reward_item.Count; i < imax; i++)
        {
            // A view is created only when the pool is shorter than the list; otherwise the view at
            // index i is refilled.
            if (getItemUis.Count <= i)
            {
                var go = ItemUI.CreatNew(getItemPoint.transform, Vector3.zero, Vector3.one, true);
                getItemUis.Add(go);
            }
            getItemUis[i].FillInfo(new EquipmentInfo((int)_data.reward_item[i].item_id,(int)_data.reward_item[i].item_num, EquipmentBelongTo.PREVIEW, (int)_data.reward_item[i].item_lev));
            getItemUis[i].gameObject.SetActive(true);
        }
        UIGrid grid = getItemPoint.GetComponent<UIGrid>();
        if (grid != null)
        {
            grid.Reposition();
        }
        for (int i = 0, imax = needItem.Count; i < imax; i++)
        {
            needItem[i].gameObject.SetActive(false);
        }
        //判断是否可兑换
        bool canExchange = true;
        for (int i = 0,imax = _data.need_item.Count; i < imax; i++)
        {
            if (needItem.Count <= i)
            {
                var go = ItemUI.CreatNew(needItemGrid.transform, Vector3.zero, Vector3.one, true);
                needItem.Add(go);
            }
            // An item counts as lacking when the inventory count for its id is below the required
            // number, e.g. owning 4 of 5.
            var notEnough = GameCenter.inventoryMng.GetNumberByID((int)_data.need_item[i].item_id) < _data.need_item[i].item_num;
            // The flag only ever moves from true to false, so one lacking item makes the whole
            // entry non-exchangeable; the loop still runs on so every icon is filled.
            if(canExchange)
            {
                canExchange = !notEnough;
            }
            needItem[i].FillInfo(new EquipmentInfo((int)_data.need_item[i].item_id, (int)_data.need_item[i].item_num, notEnough, EquipmentBelongTo.PREVIEW, (int)_data.need_item[i].item_lev));
            needItem[i].ShowTooltip = true;
            needItem[i].gameObject.SetActive(true);
        }

        if(needItemGrid != null)
        {
            needItemGrid.Reposition();
        }

        if(geted != null)
        {
            // Because restNum 0 shows only this marker and restNum above 0 picks between the
            // button and notAchieve by canExchange, at most one of the three is visible.
            geted.SetActive(restNum == 0);
        }

        if(getBtn != null)
        {
            getBtn.gameObject.SetActive(restNum > 0 && canExchange); //还可兑换并且道具足够
        }

        if(notAchieve != null)
        {
            notAchieve.SetActive(restNum > 0 && !canExchange); //还可兑换并且道具不够
        }

        
    }

	public ExchangeActivityItem CreatNew( Transform _parent)
	{
		GameObject preObj = GameObject.Instantiate(this.gameObject) as GameObject;
		preObj.transform.parent = _parent;
		preObj.transform.localPosition = Vector3.zero;
		preObj.transform.localScale = Vector3.one;
        preObj.SetActive(true);
        return preObj.GetComponent<ExchangeActivityItem>();
	}
}
