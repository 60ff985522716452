/*
 * Fills one reward row from a PassRewardInfo: the state chooses which of the geted marker,
 * unfinished marker and get button show, and the rewards fill a pooled list of ItemUI cells in a
 * grid. The button asks rechargeRewardMng to claim this row's id under the activity or achievement
 * type.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 闯关奖励的一行：说明与奖励；可领取时显示领取按钮，已领取时显示已领取
/// </summary>
public class LevRewardItem : MonoBehaviour
{
    public UILabel desLab;
    public UIGrid itemPoint;
    public UIButton getBtn;
    public GameObject getedObj;
    public GameObject unFinished;

    protected List<ItemUI> itemColl = new List<ItemUI>();

    public void SetData(PassRewardInfo _info, bool _isActivity)
    {
        if (desLab != null)
        {
            desLab.text = _info.des;
        }
        // Any state other than NotGet or Geted counts as unfinished, hiding both the button and
        // the geted marker.
        bool canGet = _info.state == (int)PassRewardState.NotGet;
        bool geted = _info.state == (int)PassRewardState.Geted;
        if (getedObj != null)
        {
            getedObj.SetActive(geted);
        }
        if (unFinished != null)
        {
            unFinished.SetActive(!canGet && !geted);
        }
        if (itemPoint != null)
        {
            // Cells are reused across calls: all are hidden, the first reward-count cells are
            // shown and refilled, and new ones are made only when the list is too short. Example:
            // 5 cells and 3 rewards leave cells 3 and 4 hidden.
            for (int i = 0; i < itemColl.Count; i++)
            {
                itemColl[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < _info.reward.Count; i++)
            {
                if (itemColl.Count <= i)
                {
                    itemColl.Add(ItemUI.CreatNew(itemPoint.transform, Vector3.zero, Vector3.one, true));
                }
                itemColl[i].gameObject.SetActive(true);
                itemColl[i].FillInfo(new EquipmentInfo(_info.reward[i].eid, _info.reward[i].count, EquipmentBelongTo.PREVIEW));
            }
            itemPoint.Reposition();
        }
        if (getBtn != null)
        {
            getBtn.gameObject.SetActive(canGet);
            UIEventListener.Get(getBtn.gameObject).onClick = delegate(GameObject a)
            {
                GameCenter.rechargeRewardMng.C2S_RequestGetPassReward((int)(_isActivity ? PassRewardType.Activity : PassRewardType.Achievement), _info.id);
            };
        }
    }

    public LevRewardItem CreateOne(Transform _parent)
    {
        LevRewardItem item = Instantiate(this) as LevRewardItem;
        item.transform.parent = _parent;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        return item;
    }
}
