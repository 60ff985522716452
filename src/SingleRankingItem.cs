/*
 * Renders one ranking row from an act_recharge_ranklist_des: rank, name, points and a pooled set
 * of reward icons. SetData can be called again on the same row; reward slots grow as needed and
 * the extra ones are hidden. CreatNew clones the row under a parent and resets its transform.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 家园重建排行的一行：名次、名字、积分与名次奖励
/// </summary>
public class SingleRankingItem : MonoBehaviour
{
    public UILabel rankLab;
    public UILabel nameLab;
    public UILabel pointLab;
    public UIGrid itemPoint;

    protected List<ItemUI> itemColl = new List<ItemUI>();

    public void SetData(act_recharge_ranklist_des _data)
    {
        if (rankLab != null)
        {
            rankLab.text = _data.rank.ToString();
        }
        if (nameLab != null)
        {
            nameLab.text = _data.name;
        }
        if (pointLab != null)
        {
            pointLab.text = _data.point.ToString();
        }
        if (itemPoint != null)
        {
            // All slots are hidden first, so a shorter or empty reward list leaves no stale icons
            // visible.
            for (int i = 0; i < itemColl.Count; i++)
            {
                itemColl[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < _data.rank_reward.Count; i++)
            {
                // Example: with 2 pooled slots and 3 rewards, indexes 0 and 1 are reused and one
                // new slot is created for index 2.
                if (itemColl.Count <= i)
                {
                    itemColl.Add(ItemUI.CreatNew(itemPoint.transform, Vector3.zero, Vector3.one, true));
                }
                itemColl[i].gameObject.SetActive(true);
                itemColl[i].FillInfo(new EquipmentInfo((int)_data.rank_reward[i].item_id, (int)_data.rank_reward[i].item_num, EquipmentBelongTo.PREVIEW, (int)_data.rank_reward[i].item_lev));
            }
            itemPoint.Reposition();
        }
    }

    /// <summary>
    /// 返回未激活的复制，由调用者激活
    /// </summary>
    public SingleRankingItem CreatNew(Transform _parent)
    {
        SingleRankingItem single = Instantiate(this);
        single.transform.parent = _parent;
        single.transform.localPosition = Vector3.zero;
        single.transform.localScale = Vector3.one;
        return single;
    }
}
