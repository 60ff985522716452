/*
 * Detail panel for one package. Every box except the last becomes a LiftItem row, and the last box
 * fills the description, reward icons and claim button. SetliftInfoData stores the package id in
 * index. While the panel is enabled, each OnTimesDiscountsEvent makes Refresh find that id in the
 * manager's current list and reapply it. Rows and icons are pooled by index and only grow.
 */
using System.Collections.Generic;
using st.net.NetBase;
using UnityEngine;

public class TimesDiscountsSingleLiftInfoPanel : MonoBehaviour {

    public UIScrollView giftItemscorll;
    public UIGrid giftItemPoint;
    public LiftItem singlePrefab;


    public UILabel desLab;
    public UIGrid itemPoint;
    public UIScrollView itemscorll;
    public UIButton getRewardBtn;
    public UISpriteEx getRewardBtnIcon;
    public GameObject getFinishedObj;
    public GameObject getRewardRed;

    /// <summary>
    /// Id of the displayed package, which Refresh uses to find the package again in newer data.
    /// </summary>
    protected uint index;
    protected List<LiftItem> listColl = new List<LiftItem>();
    protected List<ItemUI> listItem = new List<ItemUI>();
    /// <summary>
    /// Box list of the displayed package: the last entry is the package's own reward, and the
    /// entries before it are the buyable rows.
    /// </summary>
    protected List<act_point_package_box_des> _data = new List<act_point_package_box_des>();
    

    private void OnEnable() {
        GameCenter.goblinTreasureMng.OnTimesDiscountsEvent += Refresh;
    }

    private void OnDisable() {
        GameCenter.goblinTreasureMng.OnTimesDiscountsEvent -= Refresh;
    }

    void Refresh() {
        // Scans the whole list and reapplies any package whose id equals index; before any
        // SetliftInfoData call, index is 0.
        for (int i = 0; i < GameCenter.goblinTreasureMng.GetCurTimesDiscountsInfo.TimesDiscountsDataList.Count; i++) {
            act_point_package_des data = GameCenter.goblinTreasureMng.GetCurTimesDiscountsInfo.TimesDiscountsDataList[i];
            if (index == data.id) {
                SetliftInfoData(data);
            }
        }
    }

    public void SetliftInfoData(act_point_package_des data) {
        
        index = data.id;
        _data = data.box_list;
        if (_data == null) {
            return;
        }
        if (giftItemPoint != null) {
            for (int i = 0; i < listColl.Count; i++) {
                listColl[i].gameObject.SetActive(false);
            }

            // Stops one short of the end because the last box is shown separately; e.g. 4 boxes
            // give 3 LiftItem rows.
            for (int i = 0; i < _data.Count - 1; i++) {
                if (listColl.Count <= i) {
                    LiftItem _lift = singlePrefab.CreateNew(giftItemPoint.transform);
                    listColl.Add(_lift);
                }

                listColl[i].gameObject.SetActive(true);
                listColl[i].SetData(_data[i]);
            }

            if (desLab != null) {
                // The last box supplies the description, icons and claim state, so box_list must
                // hold at least one entry here.
                desLab.text = _data[_data.Count - 1].content;
            }

            if (itemPoint != null) {
                for (int i = 0; i < listItem.Count; i++) {
                    listItem[i].gameObject.SetActive(false);
                }

                for (int i = 0; i < _data[_data.Count - 1].item.Count; i++) {
                    if (listItem.Count <= i) {
                        ItemUI _item = ItemUI.CreatNew(itemPoint.transform, Vector3.zero, Vector3.one);
                        listItem.Add(_item);
                    }

                    listItem[i].gameObject.SetActive(true);
                    listItem[i].FillInfo(new EquipmentInfo((int)_data[_data.Count - 1].item[i].item_id, (int)_data[_data.Count - 1].item[i].item_num, EquipmentBelongTo.PREVIEW, (int)_data[_data.Count - 1].item[i].item_lev));
                }
                itemPoint.Reposition();
            }

            if (itemscorll != null) {
                itemscorll.SetDragAmount(0.01f, 0f, false);
            }

            // Runs only when the last box is type 0 and all four widgets are assigned. Status 0
            // enables the button, ungrays it and shows the red dot. Status 2 hides the button and
            // shows the finished marker. Any other status leaves the button visible, gray and
            // disabled.
            if (getRewardBtn != null && getFinishedObj != null && getRewardBtnIcon != null && getRewardRed != null && _data[_data.Count - 1].type == 0) {

                getRewardBtn.GetComponent<BoxCollider>().enabled = _data[_data.Count - 1].status == 0 ? true : false;
                getRewardBtnIcon.IsGray = _data[_data.Count - 1].status == 0 ? UISpriteEx.ColorGray.normal : UISpriteEx.ColorGray.Gray;
                getFinishedObj.SetActive(_data[_data.Count - 1].status == 2);
                getRewardBtn.gameObject.SetActive(!(_data[_data.Count - 1].status == 2));
                getRewardRed.SetActive(_data[_data.Count - 1].status == 0);

                // The handler reads the _data field at click time, so it claims the last box of
                // whatever list the panel holds then.
                UIEventListener.Get(getRewardBtn.gameObject).onClick = go => {
                    GameCenter.goblinTreasureMng.C2S_GetTimesDiscountsReward(_data[_data.Count - 1].id);
                };
            }

            giftItemPoint.Reposition();
        }

        if (giftItemscorll != null) {
            // Sets the gift list's drag position near its start after the rows are rebuilt.
            giftItemscorll.SetDragAmount(0, 0.01f, false);
        }
    }
}
