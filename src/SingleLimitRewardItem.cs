/*
 * One reward row: a rank label built from a two-value rank range, followed by pooled ItemUI slots
 * showing the reward items as preview equipment. One SetData overload takes a limited-boss reward
 * config and the other a maze reward config; both hide the extra slots and reuse slots by index.
 */
using System.Collections.Generic;
using UnityEngine;


public class SingleLimitRewardItem : MonoBehaviour
{
    public UILabel rankLab;
    public UIGrid rewardPoint;

    protected List<ItemUI> itemcollection = new List<ItemUI>();

    public void SetData(TimeLimitBossRef _data)
    {
        // A null config returns at once and leaves the row as it was.
        if (_data == null)
            return;
        // The label is set only when the range has exactly two values; otherwise it keeps its old
        // text.
        if (null != rankLab && _data.ranklist.Count == 2)
        {
            // A range of [3, 3] puts "3" into text 169, and [4, 10] puts "4 - 10" into text 1096.
            if (_data.ranklist[0] == _data.ranklist[1])
            {
                string text = ConfigMng.Instance.GetTextReplaceConfigRef(169).textReplace;
                rankLab.text = text.Replace("#0#", _data.ranklist[0].ToString());
            }
            else
            {
                string text = ConfigMng.Instance.GetTextReplaceConfigRef(1096).textReplace;
                rankLab.text = text.Replace("#0#", (_data.ranklist[0] + " - " + _data.ranklist[1]));
            }
        }
        // Like the maze overload, slots left over from a longer earlier reward list are
        // hidden here.
        for (int i = 0; i < itemcollection.Count; i++)
        {
            itemcollection[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < _data.rewardOne.Count; i++)
        {
            // Items are built as PREVIEW equipment from each reward's eid and count.
            EquipmentInfo tmpItemInfo = new EquipmentInfo(_data.rewardOne[i].eid, _data.rewardOne[i].count, EquipmentBelongTo.PREVIEW, 0);
            if (itemcollection.Count <= i)
            {
                // A new slot is created under rewardPoint and filled at once; reused slots are
                // reactivated and refilled in the else branch.
                GameObject obj = UIUtil.CreateItemUIGame(rewardPoint.gameObject);
                ItemUI tmp = obj.GetComponent<ItemUI>();
                tmp.FillInfo(tmpItemInfo);
                itemcollection.Add(tmp);
            }
            else
            {
                itemcollection[i].gameObject.SetActive(true);
                itemcollection[i].FillInfo(tmpItemInfo);
            }
        }
    }


    /// <summary>
    /// Unlike the other overload, this one does not check _data or rankLab for null and always uses
    /// text 169 with a single rank.
    /// </summary>
    public void SetData(MazeRankRewardRef _data)
    {
        string text = ConfigMng.Instance.GetTextReplaceConfigRef(169).textReplace;
        rankLab.text = text.Replace("#0#",_data.rank.ToString());

        for (int i = 0; i < itemcollection.Count; i++)
        {
            itemcollection[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < _data.reward.Count; i++)
        {
            EquipmentInfo tmpItemInfo = new EquipmentInfo(_data.reward[i].eid, _data.reward[i].count, EquipmentBelongTo.PREVIEW, 0);
            if (itemcollection.Count <= i)
            {
                GameObject obj = UIUtil.CreateItemUIGame(rewardPoint.gameObject);
                ItemUI tmp = obj.GetComponent<ItemUI>();
                itemcollection.Add(tmp);
            }
            itemcollection[i].gameObject.SetActive(true);
            itemcollection[i].FillInfo(tmpItemInfo);
        }
    }


    /// <summary>
    /// Clones this row under the given parent with zero position and unit scale, and activates it
    /// because the template is kept hidden.
    /// </summary>
    public SingleLimitRewardItem CreateNewRankInfoItem(Transform _parent)
    {
        SingleLimitRewardItem tmpInfo = GameObject.Instantiate(this) as SingleLimitRewardItem;
        tmpInfo.transform.parent = _parent;
        tmpInfo.transform.localPosition = Vector3.zero;
        tmpInfo.transform.localScale = Vector3.one;
        tmpInfo.gameObject.SetActive(true);
        return tmpInfo;
    }
}
