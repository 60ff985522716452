/*
 * Shows one limited-achievement entry for daily, "own" or total data, through three SetData
 * overloads that share one pattern. Each sets the description and a "times/need" progress text,
 * and a status flag of 0, 1 or 2 picks which of the claim, unfinished and finished objects is
 * shown. Reward icons are kept in a reused pool, and the claim click asks goblinTreasureMng for
 * the reward by the entry's id. CreatNew clones this component under a parent.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// 单左限时达成列表.
/// </summary>
public class SingleLeftPartiIem : MonoBehaviour
{
    public UILabel titleDes;        //描述
    public UIGrid itemPoint;
    public UIScrollView view;
    public UILabel numLab;        //当前个数/所需个数
    public UIButton getBtn;       //领取奖励按钮
    public GameObject unFinished;   //未完成状态按钮
    public GameObject finished;     //已完成状态按钮

    /// <summary>
    /// Pool of reward icons reused across SetData calls: all are hidden first, and the first N are
    /// re-shown and refilled for N rewards.
    /// </summary>
    protected List<ItemUI> itemcoll = new List<ItemUI>();

    /// <summary>
    /// Only logs missing references; execution goes on, and SetData reads most of these fields
    /// without null checks.
    /// </summary>
    void Awake()
    {
        if (titleDes == null)
        {
            Debug.LogError("titleDes空引用！！！！");
        }

        if (itemPoint == null)
        {
            Debug.LogError("itemPoint空引用！！！！");
        }

        if (numLab == null)
        {
            Debug.LogError("numLab空引用！！！！");
        }

        if (getBtn == null)
        {
            Debug.LogError("getBtn空引用！！！！");
        }

        if (unFinished == null)
        {
            Debug.LogError("unFinished空引用！！！！");
        }

        if (finished == null)
        {
            Debug.LogError("finished空引用！！！！");
        }
    }

    /// <summary>
    /// Daily entry. can_day 0 shows the claim button, 1 the unfinished marker and 2 the finished
    /// marker; any other value hides all three.
    /// </summary>
    public void SetData(limit_achievement_day_des _data)       //每日
    {
        titleDes.text = _data.day_desc;
        // Progress text, for example day_times 2 and day_need 5 give "2/5".
        numLab.text = _data.day_times + "/" + _data.day_need;

        getBtn.gameObject.SetActive(_data.can_day == 0);
        unFinished.SetActive(_data.can_day == 1);
        finished.SetActive(_data.can_day == 2);

        // With no itemPoint the rewards are skipped entirely; view is used inside without its own
        // null check.
        if (itemPoint != null)
        {
            // Hiding every icon first means that going from 4 rewards to 2 leaves icons 2 and 3
            // hidden.
            for (int i = 0; i < itemcoll.Count; i++)
            {
                itemcoll[i].gameObject.SetActive(false);
            }

            List<item_list> datalist = _data.day_reward;
            for (int i = 0; i < datalist.Count; i++)
            {
                EquipmentInfo equipItem = new EquipmentInfo((int)datalist[i].item_id, (int)datalist[i].item_num, EquipmentBelongTo.PREVIEW, (int)datalist[i].item_lev);

                // Existing icons are reused and new ones are created only when the list is longer
                // than the pool.
                if (itemcoll.Count > i)
                {
                    itemcoll[i].gameObject.SetActive(true);
                    itemcoll[i].FillInfo(equipItem);
                }
                else
                {
                    ItemUI uiItem = ItemUI.CreatNew(itemPoint.transform, Vector3.zero, Vector3.one, true);//不显示数量
                    uiItem.gameObject.SetActive(true);
                    uiItem.FillInfo(equipItem);
                    itemcoll.Add(uiItem);
                }
            }
            // This overload lays out at once; the other two set repositionNow, which asks the grid
            // to lay out on its next update.
            itemPoint.Reposition();
            view.SetDragAmount(0.01f, 0.01f, false);

        }

        // The click handler is replaced on each call, so it always claims with the latest day_id.
        UIEventListener.Get(getBtn.gameObject).onClick = a =>
        {
            GameCenter.goblinTreasureMng.C2S_AskLimitAchieveReward(_data.day_id);
        };


    }

    /// <summary>
    /// Same flow as the daily overload, with the own_ fields and can_own as the status flag.
    /// </summary>
    public void SetData(limit_achievement_own_des _data)   //等级
    {
        titleDes.text = _data.own_desc; ;
        numLab.text = _data.own_times + "/" + _data.own_need;

        getBtn.gameObject.SetActive(_data.can_own == 0);
        unFinished.SetActive(_data.can_own == 1);
        finished.SetActive(_data.can_own == 2);


        if (itemPoint != null)
        {
            for (int i = 0; i < itemcoll.Count; i++)
            {
                itemcoll[i].gameObject.SetActive(false);
            }

            List<item_list> datalist = _data.own_reward;
            for (int i = 0; i < datalist.Count; i++)
            {
                EquipmentInfo equipItem = new EquipmentInfo((int)datalist[i].item_id, (int)datalist[i].item_num, EquipmentBelongTo.PREVIEW, (int)datalist[i].item_lev);

                if (itemcoll.Count > i)
                {
                    itemcoll[i].gameObject.SetActive(true);
                    itemcoll[i].FillInfo(equipItem);
                }
                else
                {
                    ItemUI uiItem = ItemUI.CreatNew(itemPoint.transform, Vector3.zero, Vector3.one, true);//不显示数量
                    uiItem.gameObject.SetActive(true);
                    uiItem.FillInfo(equipItem);
                    itemcoll.Add(uiItem);
                }
            }
            // Deferred layout, unlike the immediate Reposition in the daily overload.
            itemPoint.repositionNow = true;
            view.SetDragAmount(0.01f, 0.01f, false);

        }

        // The handler captures this call's _data and claims with own_id.
        UIEventListener.Get(getBtn.gameObject).onClick = a =>
        {
            GameCenter.goblinTreasureMng.C2S_AskLimitAchieveReward(_data.own_id);
        };
    }
    /// <summary>
    /// Same flow for the total entry, with all_ fields and can_all as the status flag.
    /// </summary>
    public void SetData(limit_achievement_total_des _data)//总计
    {
        titleDes.text = _data.all_desc;
        numLab.text = _data.all_times + "/" + _data.all_need;

        getBtn.gameObject.SetActive(_data.can_all == 0);
        unFinished.SetActive(_data.can_all == 1);
        finished.SetActive(_data.can_all == 2);

        if (itemPoint != null)
        {
            for (int i = 0; i < itemcoll.Count; i++)
            {
                itemcoll[i].gameObject.SetActive(false);
            }

            List<item_list> datalist = _data.all_reward;
            for (int i = 0; i < datalist.Count; i++)
            {
                EquipmentInfo equipItem = new EquipmentInfo((int)datalist[i].item_id, (int)datalist[i].item_num, EquipmentBelongTo.PREVIEW, (int)datalist[i].item_lev);

                if (itemcoll.Count > i)
                {
                    itemcoll[i].gameObject.SetActive(true);
                    itemcoll[i].FillInfo(equipItem);
                }
                else
                {
                    ItemUI uiItem = ItemUI.CreatNew(itemPoint.transform, Vector3.zero, Vector3.one, true);//不显示数量
                    uiItem.gameObject.SetActive(true);
                    uiItem.FillInfo(equipItem);
                    itemcoll.Add(uiItem);
                }
            }
            itemPoint.repositionNow = true;
            view.SetDragAmount(0.01f, 0.01f, false);

        }

        UIEventListener.Get(getBtn.gameObject).onClick = a =>
        {
            // Claims with all_id from the data of the latest call.
            GameCenter.goblinTreasureMng.C2S_AskLimitAchieveReward(_data.all_id);
        };

    }

    /// <summary>
    /// 调用生成器
    /// </summary>
    /// <param name="_parent"></param>
    /// <returns></returns>
    public SingleLeftPartiIem CreatNew(Transform _parent)
    {
        // Clones this instance, parents it with zero local position and unit scale, and leaves it
        // unfilled until SetData.
        SingleLeftPartiIem o = Instantiate(this) as SingleLeftPartiIem;
        o.transform.parent = _parent;
        o.transform.localPosition = Vector3.zero;
        o.transform.localScale = Vector3.one;

        return o;
    }

}
