/*
 * One row of the cross-arena daily task list. SetData shows the config description and reward
 * icons and picks the finished, unfinished or claim view from the server state. The claim button
 * sends the stored task id back to strideArenaMng.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

public class EveryDayRewardItem : MonoBehaviour 
{
	public UILabel desLab;
    public UIScrollView scroll;
	public UIGrid ItemPoint;
	public GameObject unFinished;
	public GameObject finished;
	public UIButton getBtn;

    //持有数据
    protected global_arena_daily_task curdata;
    private List<ItemUI> items = new List<ItemUI>();

    void Awake()
    {
        if (getBtn != null)
        {
            UIEventListener.Get(getBtn.gameObject).onClick = ReceiveRewardOnClick;
        }
    }

    private void ReceiveRewardOnClick(GameObject go)
    {
        // Uses the id from the server data passed to the last SetData call.
        GameCenter.strideArenaMng.C2S_AskSinglePlayerStrideArenaEveryDayReward((int)curdata.id);
    }

    public void SetData(StrideArenaeverydayRef _data1, global_arena_daily_task _data2)
    {
        if (_data1 == null || _data2 == null)
        {
            return;
        }
        // Keeps the server data for the claim click. Null input returns early and leaves the
        // earlier data and display in place.
        curdata = _data2;
        if (desLab != null)
        {
            desLab.text = "[b]" + _data1.des;
        }
        if(ItemPoint != null)
        {
            RefItem(_data1);
        }
        // State 0 shows the claim button, 1 shows unfinished and 2 shows finished; any other value
        // hides all three.
        if (finished != null)
        {
            finished.gameObject.SetActive(_data2.state == 2);
        }
        if (unFinished != null)
        {
            unFinished.gameObject.SetActive(_data2.state == 1);
        }
        if (getBtn != null)
        {
            getBtn.gameObject.SetActive(_data2.state == 0);
        }
    }

    void RefItem(StrideArenaeverydayRef _info)
    {
        // Hides every slot first, so slots beyond the new award count stay hidden.
        for (int i = 0; i < items.Count; i++)
        {
            items[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < _info.awardList.Count; i++)
        {
            EquipmentInfo equipInfo = new EquipmentInfo(_info.awardList[i].eid, _info.awardList[i].count, EquipmentBelongTo.PREVIEW);
            if (items.Count <= i)
            {
                GameObject itemGo = UIUtil.CreateItemUIGame(ItemPoint.gameObject);
                itemGo.transform.parent = ItemPoint.transform;
                itemGo.transform.localPosition = Vector3.zero;
                itemGo.transform.localScale = Vector3.one;
                ItemUI tempItemUI = itemGo.GetComponent<ItemUI>();
                // Only newly created slots get ShowTooltip set; reused slots keep the value they
                // were made with.
                tempItemUI.ShowTooltip = true;
                tempItemUI.FillInfo(equipInfo);
                items.Add(tempItemUI);
            }
            else
            {
                items[i].FillInfo(equipInfo);
                items[i].gameObject.SetActive(true);
            }
            // Repositioning and the scroll reset run after each item is added, so with an empty
            // award list neither runs.
            if (ItemPoint != null)
            {
                ItemPoint.Reposition();
            }
            if (scroll != null)
            {
                scroll.SetDragAmount(0.01f, 0f, false);
            }
        }
    }
}
