/*
 * Renders one fullSuit reward row: a title, a state marker chosen by can_all, and a pooled strip
 * of reward icons. Its claim button asks the goblin treasure manager for the reward with this
 * row's all_id. CreatNew clones the row under a parent.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

public class SingleFullSuitItem : MonoBehaviour {

    public UILabel titleLab;
    public UIScrollView scroll;
    public UIGrid itemPoint;
    public GameObject finishedObj;
    public UIButton getBtn;
    public GameObject unFinished;

    protected List<ItemUI> itemColl = new List<ItemUI>();
    protected List<item_list> list = new List<item_list>();


    public void SetData(act_recharge_total_des _data)
    {
        if (titleLab != null)
        {
            titleLab.text = _data.all_desc;
        }
        if (finishedObj != null)
        {
            // can_all picks one marker: 2 shows finishedObj, 0 the get button and 1 unFinished;
            // any other value shows none.
            finishedObj.SetActive(_data.can_all == 2);
        }
        if (getBtn != null)
        {
            getBtn.gameObject.SetActive(_data.can_all == 0);
        }
        if (unFinished != null)
        {
            unFinished.gameObject.SetActive(_data.can_all == 1);
        }
        if (itemPoint != null)
        {
            for (int i = 0; i < itemColl.Count; i++)
            {
                itemColl[i].gameObject.SetActive(false);
            }
            // list refers to the record's all_reward. Pooled icons are reused by index, and new
            // ones are created under itemPoint when the list is longer.
            list = _data.all_reward;
            for (int i = 0; i < list.Count; i++)
            {
                if (itemColl.Count <= i)
                {
                    ItemUI item = ItemUI.CreatNew(itemPoint.transform, Vector3.zero, Vector3.one, true);
                    itemColl.Add(item);
                }
                itemColl[i].gameObject.SetActive(true);
                itemColl[i].FillInfo(new EquipmentInfo(
                    (int)list[i].item_id, (int)list[i].item_num, EquipmentBelongTo.PREVIEW, (int)list[i].item_lev));
            }
            // Resets the strip's scroll near its start after refilling.
            scroll.SetDragAmount(0.001f, 0, false);
            itemPoint.Reposition();
        }
        // The handler is replaced on each call, so a click claims the all_id of the latest data.
        UIEventListener.Get(getBtn.gameObject).onClick = delegate(GameObject a) 
        {
            GameCenter.goblinTreasureMng.C2S_AskHomeReBuildRewardGet(_data.all_id);
        };
    }

    public SingleFullSuitItem CreatNew(Transform _parent)
    {
        // The clone is not activated here; the fill loop in HomeActivitiesWnd activates it.
        SingleFullSuitItem single = Instantiate(this);
        single.transform.parent = _parent;
        single.transform.localPosition = Vector3.zero;
        single.transform.localScale = Vector3.one;
        return single;
    }
}
