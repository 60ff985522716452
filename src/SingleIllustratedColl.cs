/*
 * The detail view for the suit picked in the suit list. It shows one IllustratedItem per entry in
 * the suit's guishu list, each wired so that clicking a single illustration opens illustratedPanel
 * with its config. FillInfo runs again on the manager's illustration event while enabled, so
 * activation state refreshes without reselecting the suit.
 */
using st.net.NetBase;
using System;
using System.Collections.Generic;
using UnityEngine;

public class SingleIllustratedColl : MonoBehaviour {
    public UIScrollView scroll;
    public UIGrid point;
    public IllustratedActivePanel illustratedPanel;
    public IllustratedItem singlePrefab;

    protected GodInstalledillustrationSuitRef curdata;
    protected List<IllustratedItem> listColl = new List<IllustratedItem>();

    void OnEnable() {
        GameCenter.godInstalledMng.OnGodInstalledIllustrationInfoEvent += FillInfo;
    }

    void OnDisable() {
        GameCenter.godInstalledMng.OnGodInstalledIllustrationInfoEvent -= FillInfo;
    }

    public void FillSingleIllustrated(GodInstalledillustrationSuitRef data) {
        this.curdata = data;
        FillInfo();

        // The scroll is reset only on a new selection, not on refreshes driven by the event.
        if (scroll != null) {
            scroll.SetDragAmount(0, 0.01f, false);
        }
    }

    void FillInfo() {

        for (int i = 0; i < listColl.Count; i++) {
            listColl[i].gameObject.SetActive(false);
        }

        // With no suit chosen yet, all pooled rows stay hidden.
        if (point != null && curdata != null) {
            for (int i = 0; i < curdata.guishu.Count; i++) {
                if (listColl.Count <= i) {
                    IllustratedItem itemSuit = singlePrefab.CreateNew(point.transform);
                    listColl.Add(itemSuit);
                }
                listColl[i].gameObject.SetActive(true);
                listColl[i].SetDisPlay(curdata.guishu[i], OpenActivePanel);
            }
            point.Reposition();
        }
    }

    void OpenActivePanel(GodInstalledSingleillustrationRef data) {
        if (illustratedPanel != null) {
            illustratedPanel.gameObject.SetActive(true);
            illustratedPanel.SetDisPlay(data);
        }
    }
}
