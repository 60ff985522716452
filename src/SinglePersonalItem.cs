/*
 * Renders one personal home-rebuild goal from an act_recharge_own_des: its text, point progress,
 * reward icons, and a finished, unfinished or claim state chosen by can_own. Reward slots are
 * pooled in itemColl and reused across SetData calls. Clicking the button sends the goal id to
 * goblinTreasureMng. CreatNew clones the component under a parent and resets its position and
 * scale.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 家园重建的一个个人目标：说明、进度与奖励；can_own 0可领取、1未完成、2已领取
/// </summary>
public class SinglePersonalItem : MonoBehaviour
{
    public UILabel titleLab;
    public UILabel progressLab;
    public UIGrid itemPoint;
    public GameObject finishedObj;
    public UIButton getBtn;
    public GameObject unFinished;

    protected List<ItemUI> itemColl = new List<ItemUI>();

    public void SetData(act_recharge_own_des _data)
    {
        if (titleLab != null)
        {
            titleLab.text = _data.own_desc;
        }
        if (progressLab != null)
        {
            // Shows points over need; for example, own_point 3 and own_need 10 give "3/10".
            progressLab.text = _data.own_point + "/" + _data.own_need;
        }
        if (finishedObj != null)
        {
            finishedObj.SetActive(_data.can_own == 2);
        }
        if (unFinished != null)
        {
            unFinished.SetActive(_data.can_own == 1);
        }
        if (itemPoint != null)
        {
            // Every pooled slot is hidden first, so slots left over from a longer earlier reward
            // list stay hidden.
            for (int i = 0; i < itemColl.Count; i++)
            {
                itemColl[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < _data.own_reward.Count; i++)
            {
                // The pool grows only when this reward list is longer than any seen before;
                // existing slots are reused.
                if (itemColl.Count <= i)
                {
                    itemColl.Add(ItemUI.CreatNew(itemPoint.transform, Vector3.zero, Vector3.one, true));
                }
                itemColl[i].gameObject.SetActive(true);
                itemColl[i].FillInfo(new EquipmentInfo((int)_data.own_reward[i].item_id, (int)_data.own_reward[i].item_num, EquipmentBelongTo.PREVIEW, (int)_data.own_reward[i].item_lev));
            }
            // Lays out the grid again after slots have been shown, hidden or added.
            itemPoint.Reposition();
        }
        if (getBtn != null)
        {
            getBtn.gameObject.SetActive(_data.can_own == 0);
            // Assigning onClick replaces any earlier handler, so repeated SetData calls leave one
            // listener bound to the latest goal id.
            UIEventListener.Get(getBtn.gameObject).onClick = delegate(GameObject a)
            {
                GameCenter.goblinTreasureMng.C2S_AskHomeReBuildRewardGet(_data.own_id);
            };
        }
    }

    /// <summary>
    /// 返回未激活的复制，由调用者激活
    /// </summary>
    public SinglePersonalItem CreatNew(Transform _parent)
    {
        SinglePersonalItem single = Instantiate(this);
        single.transform.parent = _parent;
        single.transform.localPosition = Vector3.zero;
        single.transform.localScale = Vector3.one;
        return single;
    }
}
