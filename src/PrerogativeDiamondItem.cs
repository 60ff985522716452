/*
 * One row of the diamond privilege list, showing an icon, a title and a single cost item. Its
 * status decides whether the buy button, the claim button or the finished marker is shown. Buy and
 * claim both send the same reward request with the row's id. The preview button passes the row's
 * item list and multiplier to a callback supplied by the owning window, and CreateNew clones this
 * object as a template for pooled rows.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;
using System;

public class PrerogativeDiamondItem : MonoBehaviour
{
    public UISprite icon;
    public UILabel titleName;
    public UISprite costIcon;
    public UILabel costNumLab;
    public UIButton buyBtn;
    public UIButton getBtn;
    public UIButton previewBtn;
    public GameObject getFinishedObj;

    protected act_diamond_package_des curdata;

    private void Awake()
    {
        if (buyBtn != null)
        {
            // Both buttons share one handler, so the same request is sent whichever button is
            // pressed.
            UIEventListener.Get(buyBtn.gameObject).onClick += OnClick;
        }
        if (getBtn != null)
        {
            UIEventListener.Get(getBtn.gameObject).onClick += OnClick;
        }
    }

    /// <summary>
    /// 购买或者领取协议
    /// </summary>
    /// <param name="go"></param>
    private void OnClick(GameObject go)
    {
        GameCenter.goblinTreasureMng.C2S_GetPrerogativeDiamondReward(curdata.id);
    }

    /// <summary>
    /// 填充数据
    /// </summary>
    /// <param name="_data"></param>
    public void SetData(act_diamond_package_des _data, Action<List<item_list>, int> _callback)
    {
        // The entry is stored before the null check, so a null entry still replaces the previous
        // one.
        curdata = _data;
        if (curdata == null)
        {
            return;
        }

        if (icon != null)
        {
            icon.spriteName = _data.icon;
        }

        if (titleName != null)
        {
            titleName.text = _data.title;
        }

        if (costIcon != null && costNumLab != null)
        {
            // The cost icon and number are filled only when there is exactly one cost entry;
            // otherwise they keep their old values.
            if (_data.cost.Count == 1)
            {
                EquipmentInfo tempEquipmentInfo = new EquipmentInfo((int)_data.cost[0].item_id, EquipmentBelongTo.PREVIEW, (int)_data.cost[0].item_lev);
                costIcon.spriteName = tempEquipmentInfo.IconName;
                costNumLab.text = _data.cost[0].item_num.ToString();
            }
        }

        if (buyBtn != null && getBtn != null && getFinishedObj != null)
        {
            // Status 1 shows the buy button, 0 the claim button and 2 the finished marker.
            buyBtn.gameObject.SetActive(_data.status == 1);
            getBtn.gameObject.SetActive(_data.status == 0);
            getFinishedObj.SetActive(_data.status == 2);
        }

        // Assigned with = on every SetData call, so a reused row drops the callback that belonged
        // to its previous data.
        UIEventListener.Get(previewBtn.gameObject).onClick = (GameObject a) =>
        {
            if (_callback != null)
            {
                _callback(_data.item, (int)_data.multi);
            }
        };
    }


    public PrerogativeDiamondItem CreateNew(Transform _parent)
    {
        GameObject go = null;
        go = GameObject.Instantiate(gameObject) as GameObject;
        // The parent is set before the local position and scale, so those values are relative to
        // the new parent.
        go.transform.parent = _parent;
        go.SetActive(true);
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        PrerogativeDiamondItem cs = go.GetComponent<PrerogativeDiamondItem>();
        // A clone of this object normally carries the component already; AddComponent is only a
        // fallback.
        if (cs == null)
        {
            cs = go.AddComponent<PrerogativeDiamondItem>();
        }

        return cs;
    }
}
