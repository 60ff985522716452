/*
 * Shows one head icon's attributes at its current level next to the next level's values, plus the
 * item cost of the next level, and sends a level-up request from the button. UpdatePanel stores
 * the icon data and rebuilds everything from the head level held by GameCenter.headSysMng and the
 * level rows in ConfigMng. While the panel is enabled, every OnHeadListUpdate from headSysMng runs
 * UpdatePanel again with the stored data. OnClickLvUp acts on curHeadId and costEnough, so it uses
 * whatever the latest UpdatePanel call left there.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 角色头像
/// </summary>
public class HeadLevUpPanel : MonoBehaviour
{
    public UILabel headLabel;
    public PlayerHeadIconItem iconItem;
    public CommonListControl root;
    public SingleAttrItem itemPerfab;
    public UILabel descLabel;
    public GameObject levUpBt;

    public GameObject MaxObj;
    public GameObject CostObj;
    public UILabel CostLabel;
    public UILabel CostNameLabel;
    public ItemUI costIcon;
    /// <summary>
    /// Set by UpdatePanel from the first cost item only, and read by OnClickLvUp to refuse the
    /// request before anything is sent.
    /// </summary>
    private bool costEnough;
    private int curHeadId;
    /// <summary>
    /// Last data passed to UpdatePanel, reused by Refresh so a server update redraws the same icon.
    /// </summary>
    PlayerHeadIconRef tempData;
    /// <summary>
    /// Rows handed to root.UpdateList. The list is cleared at the start of each UpdatePanel so rows
    /// do not pile up across refreshes.
    /// </summary>
    List<ProperSinger> pss = new List<ProperSinger>();

    void Awake()
    {
        UIEventListener.Get(levUpBt).onClick = OnClickLvUp;
    }

    void OnEnable()
    {
        // Pairs with the removal in OnDisable, so a hidden panel stops redrawing and each enable
        // adds one handler.
        GameCenter.headSysMng.OnHeadListUpdate += Refresh;
    }


    void OnDisable()
    {
        GameCenter.headSysMng.OnHeadListUpdate -= Refresh;
    }

    void Refresh()
    {
        this.UpdatePanel(tempData);
    }

    public void UpdatePanel(PlayerHeadIconRef _data)
    {
        this.gameObject.SetActive(true);
        tempData = _data;
        iconItem.SetData(_data, null);
        curHeadId = _data.id;
        headLabel.text = _data.des;
        descLabel.text = _data.text;
        pss.Clear();

        // All three start hidden, so if no level row exists for the current level they stay
        // hidden.
        MaxObj.SetActive(false);
        levUpBt.SetActive(false);
        CostObj.SetActive(false);

        //属性
        int curLv = GameCenter.headSysMng.GetHeadLv(_data.id);
        HeadLvRef headLvRef = ConfigMng.Instance.GetHeadLvRef(_data.id, curLv);
        if (headLvRef != null)
        {
            int nextLv = curLv + 1;
            HeadLvRef nextLevRef = ConfigMng.Instance.GetHeadLvRef(_data.id, nextLv);
            // maxlv comes from the current level's row. With maxlv 5, curLv 5 shows the max marker
            // and hides the button and cost, while curLv 4 shows the button and cost.
            if (curLv >= headLvRef.maxlv)
            {
                MaxObj.SetActive(true);
                levUpBt.SetActive(false);
                CostObj.SetActive(false);
            }
            else {
                MaxObj.SetActive(false);
                levUpBt.SetActive(true);
                CostObj.SetActive(true);
            }

            // Each current-level attribute is paired by index with the next level's value, which
            // is 0 when the next row is missing or shorter. For example, current [atk 10, hp 50]
            // and next [atk 15] give rows (atk,10,15) and (hp,50,0).
            for (int i = 0, max = headLvRef.attribute.Count; i < max; i++)
            {
                int nextV = 0;
                if (nextLevRef != null && i < nextLevRef.attribute.Count)
                {
                    nextV = nextLevRef.attribute[i].value;
                }
                ProperSinger ps = new ProperSinger(headLvRef.attribute[i].tag, headLvRef.attribute[i].value, nextV);
                pss.Add(ps);
            }
            root.UpdateList(pss, itemPerfab.gameObject, OnUpdateAttriItem, false, true);

            //消耗
            if (headLvRef.item.Count > 0)
            {
                ItemValue iv = headLvRef.item[0];
                // Shown as owned/needed, for example "3/5" for 3 in the bag and 5 required.
                ulong packNum = GameCenter.inventoryMng.GetNumberByID(iv.eid);
                CostLabel.text = packNum + "/" + iv.count;

                EquipmentRef er = ConfigMng.Instance.GetEquipmentRef(iv.eid);
                if (er != null)
                {
                    // A preview EquipmentInfo built from the item id supplies the colour prefix
                    // for the name and fills the icon. With no equipment row, the name and icon
                    // keep their earlier contents.
                    EquipmentInfo ei = new EquipmentInfo(iv.eid, EquipmentBelongTo.PREVIEW, 0);
                    CostNameLabel.text = ei.ItemStrColor + er.name;
                    costIcon.FillInfo(ei);
                }

                UIButton uibt = levUpBt.GetComponent<UIButton>();
                // The unsigned bag count is cast to int before the comparison. With 3 owned and 5
                // needed, costEnough becomes false.
                costEnough = (int)packNum >= iv.count ? true : false;
            }
        }
        else
        {
            Debug.LogWarning("HeadLvRef is null id is " + _data.id + " lv is " + curLv);
        }
    }

    void OnUpdateAttriItem(GameObject obj, ProperSinger data)
    {
        SingleAttrItem item = obj.GetComponent<SingleAttrItem>();
        item.FillInfoSimple(data);
    }

    /// <summary>
    /// Ownership is checked before cost, and each failure shows its own client message. The panel
    /// redraws afterwards only through OnHeadListUpdate.
    /// </summary>
    void OnClickLvUp(GameObject obj)
    {
        //头像未拥有
        if (!GameCenter.mainPlayerMng.IsOwnThisHead(curHeadId))
        {
            GameCenter.messageMng.AddClientMsg(804);
            return;
        }
        //消耗不够
        if (!costEnough)
        {
            GameCenter.messageMng.AddClientMsg(424);
            return;
        }
        GameCenter.headSysMng.C2S_HeadLvUp(curHeadId);
    }

}
