/*
 * Shows one weekly task row: its title, progress count against a target, a progress bar, reward
 * icons, and one of three claim buttons. SetData refills all of these from a task record on each
 * call. Icon slots are reused by position: slots beyond the current reward count are hidden, and
 * the rest are refilled. The receive button's click sends a claim for the task id and reward
 * count, unless the bag is full.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

public class WeeklyBenefitsItemUI : MonoBehaviour
{
    public UIProgressBar CurSchedule;
    public UILabel des;
    public GameObject receiveBtn;
    public GameObject hasBtn;
    public GameObject noAccptBtn;
    public UILabel taskNum;       //累积充值任务数量
    public UILabel allrepeatTask; //今日累积任务
    public UIGrid itemGrid;
    public UIScrollView ScrollView;
    Dictionary<int, ItemUI> itemsItemUI = new Dictionary<int, ItemUI>();
    List<EquipmentInfo> rewardList = new List<EquipmentInfo>();

    public void SetData(gm_act_week_task_des _info)
    {
        if(_info != null)
        {
            if(des != null)
            {
                des.text = _info.tab_title;
            }
            if(allrepeatTask != null)
            {
                allrepeatTask.text = _info.done.ToString();
            }    
            // The target is the last element of condtion, meaning the second of two or the only
            // one. Any other count leaves the target label and bar unchanged. For example,
            // condtion [x, 10] with done 4 gives "/10" and a bar at 0.4.
            if(_info.condtion.Count == 2)
            {
                taskNum.text ="/"+ _info.condtion[1].ToString();
                if(CurSchedule != null)
                {
                    // The float casts avoid integer division, which would give 0 for 4/10.
                    CurSchedule.value = (float)_info.done / (float)_info.condtion[1];
                }

            }
            else if(_info.condtion.Count == 1)
            {
                if(taskNum != null)
                {
                    taskNum.text = "/" + _info.condtion[0].ToString();
                }

                if (CurSchedule != null)
                {
                    CurSchedule.value = (float)_info.done / (float)_info.condtion[0];
                }
            }

            // State picks one button: 0 (unclaimed) shows receiveBtn, 1 (not claimable) shows
            // noAccptBtn, and 2 (claimed) shows hasBtn. Any other value leaves them as they were.
            if (_info.state == 0)//未领取
            {
                if (receiveBtn != null)
                {
                    receiveBtn.gameObject.SetActive(true);
                }

                if (hasBtn != null)
                {
                    hasBtn.gameObject.SetActive(false);
                }


                if (noAccptBtn != null)
                {
                    noAccptBtn.gameObject.SetActive(false);
                }
            }
            else if (_info.state == 1)//不可领取
            {
                if (receiveBtn != null)
                {
                    receiveBtn.gameObject.SetActive(false);
                }

                if (hasBtn != null)
                {
                    hasBtn.gameObject.SetActive(false);
                }


                if (noAccptBtn != null)
                {
                    noAccptBtn.gameObject.SetActive(true);
                }
            }
            else if (_info.state == 2)//已领取
            {
                if (receiveBtn != null)
                {
                    receiveBtn.gameObject.SetActive(false);
                }

                if (hasBtn != null)
                {
                    hasBtn.gameObject.SetActive(true);
                }


                if (noAccptBtn != null)
                {
                    noAccptBtn.gameObject.SetActive(false);
                }
            }

            rewardList.Clear();
            for (int i = 0; i < _info.items.Count; i++)
            {
                rewardList.Add(new EquipmentInfo((int)_info.items[i].item_id, (int)_info.items[i].item_num, EquipmentBelongTo.PREVIEW, (int)_info.items[i].item_lev));
            }
            // Slots at or beyond the new count are hidden, so a task with fewer rewards than the
            // previous one shows no leftover icons. For example, 4 slots and 2 rewards keep slots
            // 0 and 1 active and hide 2 and 3.
            foreach (KeyValuePair<int, ItemUI> pair in itemsItemUI)
            {
                pair.Value.gameObject.SetActive(pair.Key < rewardList.Count);
            }
            for (int i = 0; i < rewardList.Count; ++i)
            {
                EquipmentInfo _item = rewardList[i];
                // Icon slots are keyed by position and made only once; a reused slot is refilled
                // with the current reward.
                if (!itemsItemUI.ContainsKey(i))
                {

                    ItemUI item = ItemUI.CreatNew(itemGrid.transform, Vector3.zero, Vector3.one, true);
                    item.FillInfo(_item);
                    itemsItemUI.Add(i, item);
                }
                else
                {
                    itemsItemUI[i].FillInfo(_item);
                }
                if (itemGrid != null)
                {
                    // Repositioning and the drag reset run once per reward. The last pass leaves
                    // the final layout.
                    itemGrid.Reposition();
                }
                if (ScrollView != null)
                {
                    ScrollView.SetDragAmount(0.01f, 0.01f, false);
                }
            }

            // Assigning onClick replaces the earlier handler, so the click always claims the task
            // from the latest SetData call.
            UIEventListener.Get(receiveBtn.gameObject).onClick = delegate(GameObject x)
            {
                if (!GameCenter.inventoryMng.IsBagFull)
                {
                    GameCenter.rechargeRewardMng.C2S_WeeklyBenefitsRepeatReward((int)(_info.id),_info.items.Count);
                }
                else
                {
                    // With a full bag no claim is sent, and client message 502 is shown.
                    GameCenter.messageMng.AddClientMsg(502);
                }
            };
        }
    }
}
