/*
 * Shows one illustration suit: its name, the attributes it grants with an activated/total count,
 * and one child item per contained illustration. Child items are pooled and get the click callback
 * passed in. CreateNew clones this item under a parent, for the pooling done by
 * SingleIllustratedColl.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class IllustratedItem : MonoBehaviour {
    public UILabel suitNameLab;
    public UILabel attrDesLab;
    public UIScrollView scroll;
    public UIGrid illustratedPoint;
    public SingleIllustratedItem singlePrefab;
    protected List<SingleIllustratedItem> list = new List<SingleIllustratedItem>();

    public void SetDisPlay(int _index, Action<GodInstalledSingleillustrationRef> _callBack) {
        GodInstalledillustrationRef refInstance = ConfigMng.Instance.GetGodInstalledConfigRef(_index);
        if (refInstance == null) {
            return;
        }
        if (suitNameLab != null) {
            suitNameLab.text = refInstance.name;
        }

        if (attrDesLab != null) {
            string name = string.Empty;
            for (int i = 0; i < refInstance.attribute.Count; i++) {
                name += ConfigMng.Instance.GetAttributeTypeName(refInstance.attribute[i].tag) + "+" + refInstance.attribute[i].value + "  ";
            }

            // Counts the activated ids that appear in contain. For example, with contain [5, 6, 7]
            // and 5 and 7 activated, the label ends in "2/3", and the text turns green only at
            // 3/3.
            int curcount = 0;
            for (int i = 0; i < GameCenter.godInstalledMng.GetCurGodInstalldeillustrated.illustration_list.Count; i++) {
                for (int j = 0; j < refInstance.contain.Count; j++) {
                    if (GameCenter.godInstalledMng.GetCurGodInstalldeillustrated.illustration_list[i].id == refInstance.contain[j]) {
                        curcount += 1;
                    }
                }
            }

            attrDesLab.text = name + curcount + "/" + refInstance.contain.Count;
            attrDesLab.color = curcount == refInstance.contain.Count ? Color.green : Color.white;
        }

        if (illustratedPoint != null) {
            // Pooled children are hidden first, so leftover rows from a larger suit do not stay
            // visible.
            for (int i = 0; i < list.Count; i++) {
                list[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < refInstance.contain.Count; i++) {
                if (list.Count <= i) {
                    SingleIllustratedItem item = singlePrefab.CreateNew(illustratedPoint.transform);
                    list.Add(item);
                }
                list[i].gameObject.SetActive(true);
                list[i].DisPlayillustrated(refInstance.contain[i], _callBack);
            }
            illustratedPoint.Reposition();
        }

        if (scroll != null) {
            scroll.SetDragAmount(0.01f, 0, false);
        }
    }

    public IllustratedItem CreateNew(Transform _parent) {
        // Instantiate copies this object along with its components, and the copy is reset to the
        // parent's origin with unit scale. The AddComponent branch covers a clone that lacks the
        // component.
        GameObject go = GameObject.Instantiate(gameObject) as GameObject;
        go.transform.parent = _parent;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        IllustratedItem item = go.GetComponent<IllustratedItem>();
        if (item == null) {
            item = go.AddComponent<IllustratedItem>();
        }

        return item;
    }
}
