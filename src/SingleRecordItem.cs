/*
 * Renders one maze defence record: attacker name, server, local time, a win or lose marker and
 * pooled icons for the lost items. Lost-item slots are reused across SetData calls and the extra
 * ones are hidden. CreatNew clones the row under a parent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// 迷宫防守记录的一行：来犯者、服务器、时间、胜负与损失的物品
/// </summary>
public class SingleRecordItem : MonoBehaviour
{
    public UILabel nameLab;
    public UILabel serverLab;
    public UILabel timeLab;
    public GameObject winObj;
    public GameObject loseObj;
    public UIGrid lostPoint;

    protected List<ItemUI> itemColl = new List<ItemUI>();

    /// <summary>
    /// result 为1时防守成功
    /// </summary>
    public void SetData(maze_record _data)
    {
        if (nameLab != null)
        {
            nameLab.text = _data.name;
        }
        if (serverLab != null)
        {
            serverLab.text = _data.server_name;
        }
        if (timeLab != null)
        {
            // The time is read as seconds since 1970-01-01. The base DateTime has no kind, so
            // ToLocalTime treats it as UTC; for example, 86400 shows as "01-02 00:00" on a UTC
            // clock.
            DateTime timePoint = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(_data.time).ToLocalTime();
            // The year and seconds are dropped from the text, so records with the same date in
            // different years look alike.
            timeLab.text = timePoint.ToString("MM-dd HH:mm");
        }
        if (winObj != null)
        {
            winObj.SetActive(_data.result == 1);
        }
        if (loseObj != null)
        {
            // Any result other than 1, not only 0, counts as a loss.
            loseObj.SetActive(_data.result != 1);
        }
        if (lostPoint != null)
        {
            for (int i = 0; i < itemColl.Count; i++)
            {
                itemColl[i].gameObject.SetActive(false);
            }
            // A record with no lost items leaves every pooled slot hidden.
            for (int i = 0; i < _data.lost_list.Count; i++)
            {
                if (itemColl.Count <= i)
                {
                    itemColl.Add(ItemUI.CreatNew(lostPoint.transform, Vector3.zero, Vector3.one, true));
                }
                itemColl[i].gameObject.SetActive(true);
                itemColl[i].FillInfo(new EquipmentInfo((int)_data.lost_list[i].item_id, (int)_data.lost_list[i].item_num, EquipmentBelongTo.PREVIEW, (int)_data.lost_list[i].item_lev));
            }
            lostPoint.Reposition();
        }
    }

    public SingleRecordItem CreatNew(Transform _parent)
    {
        SingleRecordItem item = Instantiate(this) as SingleRecordItem;
        item.transform.parent = _parent;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        return item;
    }
}
