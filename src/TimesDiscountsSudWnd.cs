/*
 * Sub-window for the times-discounts event. Opening it asks goblinTreasureMng for data and draws
 * whatever the manager already holds. Refresh runs again on each OnTimesDiscountsEvent while
 * HandEvent has it bound. The first box of the last package feeds the top section. Every other
 * package becomes a TimesDiscountsItem row, and its look button opens liftInfopanel on that
 * package.
 */
using System.Collections.Generic;
using st.net.NetBase;
using UnityEngine;

public class TimesDiscountsSudWnd : SubWnd {
    public UILabel activeDes;
    public UILabel activeTime;
    public UILabel honorPointsLab;
    public UIGrid topRewardPoint;
    public UIScrollView topscorll;
    public UIButton getRewardBtn;
    public UISpriteEx getRewardIcon;
    public GameObject redPoint;
    public GameObject rewardFinishedObj;

    public UIGrid bottomPoint;
    public UIScrollView bottomscorll;
    public TimesDiscountsItem singlePrefab;

    public TimesDiscountsSingleLiftInfoPanel liftInfopanel;

    protected TimesDiscountsInfo curinfo;
    protected List<ItemUI> listItem = new List<ItemUI>();
    protected List<TimesDiscountsItem> list = new List<TimesDiscountsItem>();

    protected override void OnOpen() {
        base.OnOpen();
        GameCenter.goblinTreasureMng.C2S_RequestTimesDiscountsData();
        // Draws the cached data at once; another Refresh follows whenever the manager raises
        // OnTimesDiscountsEvent.
        Refresh();
    }

    protected override void OnClose() {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind) {
        base.HandEvent(_bind);
        if (_bind) {
            GameCenter.goblinTreasureMng.OnTimesDiscountsEvent += Refresh;
        } else {
            GameCenter.goblinTreasureMng.OnTimesDiscountsEvent -= Refresh;
        }
    }

    void Refresh() {
        curinfo = GameCenter.goblinTreasureMng.GetCurTimesDiscountsInfo;
        if (curinfo == null) {
            return;
        }

        if (activeDes != null) {
            activeDes.text = curinfo.DesLab;
        }

        if (activeTime != null) {
            activeTime.text = curinfo.StartTime + "~" + curinfo.EndTime;
        }

        if (honorPointsLab != null) {
            // Shows the value of GetNumberByType(15), the same value the rows compare cost
            // item_num against.
            honorPointsLab.text = GameCenter.inventoryMng.GetNumberByType(15).ToString();
        }

        //此处为顶部
        act_point_package_des packdata = curinfo.TimesDiscountsDataList[curinfo.TimesDiscountsDataList.Count - 1];
        // The top section needs a non-empty package list and a non-empty box_list in the last
        // package; this check covers only a null entry.
        if (packdata == null) {
            return;
        }
        act_point_package_box_des curbox = packdata.box_list[0];
        if (topRewardPoint != null) {
            for (int i = 0; i < listItem.Count; i++) {
                listItem[i].gameObject.SetActive(false);
            }

            // Pooled icons are reused by index and created only when the top box has more items
            // than the pool.
            for (int i = 0; i < curbox.item.Count; i++) {
                if (listItem.Count <= i) {
                    ItemUI _item = ItemUI.CreatNew(topRewardPoint.transform, Vector3.zero, Vector3.one);
                    listItem.Add(_item);
                }

                listItem[i].gameObject.SetActive(true);
                listItem[i].FillInfo(new EquipmentInfo((int)curbox.item[i].item_id, (int)curbox.item[i].item_num, EquipmentBelongTo.PREVIEW, (int)curbox.item[i].item_lev));
            }
            topRewardPoint.Reposition();
        }

        if (topscorll != null) {
            topscorll.SetDragAmount(0.01f, 0f, false);
        }

        // The claim button changes only for a type 0 box: it is enabled at status 0 and hidden at
        // status 2. The handler captures curbox, so it claims the box from this Refresh.
        if (getRewardBtn != null && curbox.type == 0) {
            getRewardBtn.GetComponent<BoxCollider>().enabled = curbox.status == 0 ? true : false;
            getRewardBtn.gameObject.SetActive(!(curbox.status == 2));
            UIEventListener.Get(getRewardBtn.gameObject).onClick = go => {
                GameCenter.goblinTreasureMng.C2S_GetTimesDiscountsReward(curbox.id);
            };
        }
        // The icon's gray state and the red dot follow status 0 whatever the box type.
        if (getRewardIcon != null && redPoint != null) {
            getRewardIcon.IsGray = curbox.status == 0 ? UISpriteEx.ColorGray.normal : UISpriteEx.ColorGray.Gray;
            getRewardIcon.color = Color.white;
            redPoint.SetActive(curbox.status == 0);
        }

        if (rewardFinishedObj != null) {
            rewardFinishedObj.SetActive(curbox.status == 2);
        }

        if (bottomPoint != null) {
            // Hides all pooled rows, then fills rows for every package except the last, which is
            // shown on top; e.g. 5 packages give 4 rows.
            for (int i = 0; i < list.Count; i++) {
                list[i].gameObject.SetActive(false);
            }

            //此处为底部list 
            for (int i = 0; i < curinfo.TimesDiscountsDataList.Count - 1; i++) {
                if (list.Count <= i) {
                    TimesDiscountsItem _item = singlePrefab.CreateNew(bottomPoint.transform);
                    list.Add(_item);
                }

                list[i].gameObject.SetActive(true);
                // OpenCurLiftPanel is passed as the callback, so each row's look button opens the
                // detail panel on that row's package.
                list[i].SetData(curinfo.TimesDiscountsDataList[i], OpenCurLiftPanel);
            }
            bottomPoint.Reposition();
        }

        if (bottomscorll != null) {
            bottomscorll.SetDragAmount(0, 0.01f, false);
        }
    }

    /// <summary>
    /// Shows the detail panel and fills it. The panel keeps the package id so it can refresh itself
    /// on later events.
    /// </summary>
    void OpenCurLiftPanel(act_point_package_des _data) {
        if (liftInfopanel != null) {
            liftInfopanel.gameObject.SetActive(true);
            liftInfopanel.SetliftInfoData(_data);
        }
    }
}
