/*
 * Shows the god-installed illustration suits, filtered by a quality tab, with a red-point marker
 * on each tab. Enabling the window clears every tab and clicks the first one, whose listener runs
 * RefreshFillInfo. RefreshFillInfo rebuilds the list from the manager's suit list, binds each row
 * through OnUpdatePerfab and refreshes the tab markers. Clicking a suit row passes its config to
 * SingleIllustratedSuit for the detail view. The window gets red-point updates from the main
 * player manager only while it is enabled.
 */
using st.net.NetBase;
using System.Collections.Generic;
using UnityEngine;

public class GodIllustratedSubWnd : SubWnd {
    public GameObject totalPoint;
    public GameObject redPoint;
    public GameObject orangePoint;
    public GameObject purplePoint;
    public GameObject bluePoint;

    /// <summary>
    /// Each value matches a toggle index in colorTogg. Index 0 (Totle) means no quality filter, and
    /// indices 1 to 4 are compared directly with a suit's quality number.
    /// </summary>
    public enum QualityType {
        Totle,
        Red,
        Orange,
        purple,
        Blue
    }

    public SingleIllustratedColl SingleIllustratedSuit;
    /// <summary>
    /// There is one toggle per QualityType value, so their order in the inspector must follow the
    /// enum.
    /// </summary>
    public UIToggle[] colorTogg = new UIToggle[5];
    public UIScrollView sv;
    public CommonListControl ListRoot;
    public GameObject illustratedItemPerfab;
    protected List<GodInstalledillustrationSuitRef> godInstalledillustrationSuitList = new List<GodInstalledillustrationSuitRef>();

    void Awake() {
        for (int i = 0; i < colorTogg.Length; i++) {
            UIEventListener.Get(colorTogg[i].gameObject).onClick = SwitchType;
        }
    }

    void OnEnable() {
        // The handler is added here and removed in OnDisable, so repeated enabling does not stack
        // duplicate handlers.
        GameCenter.mainPlayerMng.UpdateRedPointFun += UpdateRedPoint;

        // Clearing every toggle and then sending OnClick to the first selects the unfiltered tab.
        // Through the listener set in Awake, this runs SwitchType, so the list is rebuilt on each
        // enable.
        if (colorTogg.Length > 0) {
            for (int i = 0; i < colorTogg.Length; i++) {
                colorTogg[i].Set(false);
            }
            colorTogg[0].SendMessage("OnClick", colorTogg[0].gameObject, SendMessageOptions.DontRequireReceiver);
        }

    }

    void OnDisable() {
        GameCenter.mainPlayerMng.UpdateRedPointFun -= UpdateRedPoint;
    }

    protected void SwitchType(GameObject _go) {
        RefreshFillInfo();
    }

    protected void RefreshFillInfo() {
        godInstalledillustrationSuitList.Clear();
        QualityType qualityType = QualityType.Totle;

        // The first checked toggle picks the filter, and if none is checked the filter stays
        // Totle. For example, with toggle 2 checked, only suits whose quality equals 2 are added.
        for (int i = 0; i < colorTogg.Length; i++) {
            if (colorTogg[i].value) {
                qualityType = (QualityType)i;
                break;
            }
        }

        for (int i = 0; i < GameCenter.godInstalledMng.GodInstalledSuitList.Count; i++) {
            GodInstalledillustrationSuitRef refInstance = GameCenter.godInstalledMng.GodInstalledSuitList[i];

            if ((int)qualityType == refInstance.quality) {
                godInstalledillustrationSuitList.Add(refInstance);
            }
            else {
                if ((int)qualityType == 0) {
                    godInstalledillustrationSuitList.Add(refInstance);
                }
            }
        }
        ListRoot.UpdateList<GodInstalledillustrationSuitRef>(godInstalledillustrationSuitList, illustratedItemPerfab, OnUpdatePerfab);

        if (sv != null) {
            sv.SetDragAmount(0.01f, 0, false);
        }
        UpdateRedPoint();
    }

    private void OnUpdatePerfab(GameObject obj, GodInstalledillustrationSuitRef data) {
        GodIllustratedSuitItem godInstalledillustrationSuitObj = obj.GetComponent<GodIllustratedSuitItem>();
        if (godInstalledillustrationSuitObj != null) {
            godInstalledillustrationSuitObj.SetData(data, OnClickChallenge);
        }
    }

    void OnClickChallenge(GodInstalledillustrationSuitRef _cfg) {
        if (SingleIllustratedSuit != null) {
            SingleIllustratedSuit.FillSingleIllustrated(_cfg);
        }
    }
    void UpdateRedPoint() {
        if (totalPoint != null && redPoint != null && orangePoint != null && purplePoint != null && bluePoint != null) {
            // The total tab is marked when any of the four quality tags has a red point.
            totalPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.GodInstalledillustratedRed) || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.GodInstalledillustratedOrange) || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.GodInstalledillustratedPurple) || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.GodInstalledillustratedBlue));
            redPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.GodInstalledillustratedRed));
            orangePoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.GodInstalledillustratedOrange));
            purplePoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.GodInstalledillustratedPurple));
            bluePoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.GodInstalledillustratedBlue));
        }
    }
}
