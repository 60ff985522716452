/*
 * Fills one package row of the bottom list: its name, a red dot, a look button and a finished
 * marker, all worked out from the package's box_list. Clicking the look button passes the package
 * to the callback the caller supplied. CreateNew clones this row's GameObject under a parent.
 */
using st.net.NetBase;
using UnityEngine;

public class TimesDiscountsItem : MonoBehaviour {
    public UILabel titleNameLab;
    public GameObject redPoint;
    public UIButton lookBtn;
    public GameObject finished;

    public void SetData(act_point_package_des _data, System.Action<act_point_package_des> _callback) {
        if (titleNameLab != null) {
            titleNameLab.text = _data.name;
        }

        if (redPoint != null) {
            // A box lights the dot when its status is 0, unless it is type 1 and some cost
            // item_num exceeds GetNumberByType(15). The loop stops at the first lit box. E.g. a
            // status-1 box then a status-0 type-0 box turn the dot off, then on. An empty box_list
            // leaves the dot as it was.
            for (int i = 0; i < _data.box_list.Count; i++) {
                bool isActive = true;
                if (_data.box_list[i].status == 0 ) {
                    if (_data.box_list[i].type == 0) {
                        isActive = true;
                    } else if (_data.box_list[i].type == 1) {
                        for (int j = 0; j < _data.box_list[i].cost.Count; j++) {
                            if (GameCenter.inventoryMng.GetNumberByType(15) < _data.box_list[i].cost[j].item_num) {
                                isActive = false;
                                break;
                            }
                        }
                    }
                } else if (_data.box_list[i].status != 0) {
                    isActive = false;
                }
                redPoint.SetActive(isActive);
                if (isActive) {
                    break;
                }
            }
        }

        bool isFinished = true;
        // The row counts as finished only when every box has status 2, so an empty box_list counts
        // as finished.
        for (int i = 0; i < _data.box_list.Count; i++) {
            if (_data.box_list[i].status != 2) {
                isFinished = false;
                break;
            }
        }

        if (lookBtn != null && finished != null) {
            lookBtn.gameObject.SetActive(!isFinished);
            finished.SetActive(isFinished);
        }

        // Assigning onClick replaces the earlier handler, so a reused row calls back with its
        // latest package.
        UIEventListener.Get(lookBtn.gameObject).onClick = go => {
            if (_callback != null) {
                _callback(_data);
            }
        };
    }

    public TimesDiscountsItem CreateNew(Transform _parent) {
        GameObject item = null;

        item = GameObject.Instantiate(this.gameObject) as GameObject;
        item.transform.parent = _parent;
        item.SetActive(true);
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;

        TimesDiscountsItem _item = item.GetComponent<TimesDiscountsItem>();
        if (_item == null) {
            _item = item.AddComponent<TimesDiscountsItem>();
        }

        return _item;
    }
}
