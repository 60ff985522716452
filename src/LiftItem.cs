/*
 * Fills one gift-box row from an act_point_package_box_des: description and discount text, a pool
 * of ItemUI reward icons, a buy button and a remaining-count label. SetData reuses icons by index.
 * It hides them all first and creates more only when the box has more items than the pool holds.
 * The buy button's click handler passes the box id to
 * goblinTreasureMng.C2S_GetTimesDiscountsReward. CreateNew clones this component's GameObject
 * under a parent, so rows are made from a template instance.
 */
using System.Collections.Generic;
using st.net.NetBase;
using UnityEngine;

public class LiftItem : MonoBehaviour {
    public UILabel desLab;
    public UIGrid itemPoint;
    public UIScrollView scorll;
    public UISprite needcostIcon;
    public UILabel needCostNumlab;
    public UIButton buyBtn;
    public UILabel buyDesLab;
    public UISpriteEx buyBtnIcon;
    public UILabel canBuyNumLab;

    /// <summary>
    /// Reward icons kept across SetData calls; the pool only grows, and entries beyond the current
    /// box's item count stay hidden.
    /// </summary>
    protected List<ItemUI> listItem = new List<ItemUI>();

    public void SetData(act_point_package_box_des _data) {
        if (desLab != null) {
            desLab.text = _data.content;
        }

        if (needCostNumlab != null) {
            needCostNumlab.text = _data.discount;
        }

        if (itemPoint != null) {
            // Hiding every pooled icon first keeps a box with fewer items from showing stale
            // icons; e.g. a pool of 5 and a box of 3 items leave icons 3 and 4 hidden.
            for (int i = 0; i < listItem.Count; i++) {
                listItem[i].gameObject.SetActive(false);
            }

            for (int i = 0; i < _data.item.Count; i++) {
                if (listItem.Count <= i) {
                    ItemUI _item = ItemUI.CreatNew(itemPoint.transform, Vector3.zero, Vector3.one);
                    listItem.Add(_item);
                }

                listItem[i].gameObject.SetActive(true);
                listItem[i].FillInfo(new EquipmentInfo((int)_data.item[i].item_id, (int)_data.item[i].item_num, EquipmentBelongTo.PREVIEW, (int)_data.item[i].item_lev));
            }
            itemPoint.Reposition();
        }

        if (scorll != null) {
            scorll.SetDragAmount(0.01f, 0f, false);
        }

        if (buyBtn != null && buyDesLab != null && buyBtnIcon != null) {
            // The #0# placeholder of text reference 283 is replaced with the first cost entry's
            // item_num, so cost must hold at least one entry.
            buyDesLab.text = ConfigMng.Instance.GetTextReplaceConfigRef(283).textReplace.Replace("#0#", _data.cost[0].item_num.ToString());
            // Status 0 starts enabled and white. For a type 1 box, any cost entry whose item_num
            // exceeds GetNumberByType(15) disables and grays the button. Any other status disables
            // and grays it outright.
            if (_data.status == 0) {
                buyBtn.GetComponent<BoxCollider>().enabled = true;
                buyBtnIcon.IsGray = UISpriteEx.ColorGray.normal;
                buyBtnIcon.color = Color.white;
                if (_data.type == 1) {
                    for (int j = 0; j < _data.cost.Count; j++) {
                        if (GameCenter.inventoryMng.GetNumberByType(15) < _data.cost[j].item_num) {
                            buyBtn.GetComponent<BoxCollider>().enabled = false;
                            buyBtnIcon.IsGray = UISpriteEx.ColorGray.Gray;
                            break;
                        }
                    }
                }
            } else {
                buyBtn.GetComponent<BoxCollider>().enabled = false;
                buyBtnIcon.IsGray = UISpriteEx.ColorGray.Gray;
            }

            // Assigning onClick replaces the earlier handler, so a reused row keeps one handler
            // bound to the latest box id.
            UIEventListener.Get(buyBtn.gameObject).onClick = go => {
                GameCenter.goblinTreasureMng.C2S_GetTimesDiscountsReward(_data.id);
            };
        }

        if (canBuyNumLab != null) {
            // Remaining purchases are max_times minus times; e.g. 5 and 2 show 3.
            canBuyNumLab.text = (_data.max_times - _data.times).ToString();
        }
    }

    public LiftItem CreateNew(Transform _parent) {
        GameObject item = null;

        // The clone is reparented and then reset to the parent's origin at unit scale, so the grid
        // can lay it out from a known state.
        item = GameObject.Instantiate(this.gameObject) as GameObject;
        item.transform.parent = _parent;
        item.SetActive(true);
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;

        LiftItem _item = item.GetComponent<LiftItem>();
        if (_item == null) {
            _item = item.AddComponent<LiftItem>();
        }

        return _item;
    }
}
