/*
 * Top-layer window for the server-opening activity, with level, warfare, hero, gs and guild tabs.
 * On open it requests the overall timer, the tab timer and the info for four ranked types. It then
 * refreshes the red dots, timers and toggles from whatever the open-service manager already holds.
 * The manager's three events run those same refresh methods again when raised. Every toggle click
 * goes through SetCheckChange, which switches to the sub-window of each toggle that is on. When
 * the overall countdown ends, the whole window is hidden. When the tab countdown ends, the four
 * timed tabs are hidden, and if it is already over on refresh, the guild tab is also selected.
 */
using UnityEngine;

public class OpenServiceMainWnd : GUIBase
{
    public UIGrid grid;

    public UIToggle levelToggle;
    public GameObject levelTip;

    public UIToggle warfareToggle;
    public GameObject warfareTip;

    public UIToggle heroToggle;
    public GameObject heroTip;

    public UIToggle gsToggle;
    public GameObject gsTip;

    public UIToggle guildToggle;

    public UITimer timerLab;
    public UITimer wholeTimerLab;

    private void Awake()
    {
        // A top-window layer with mutual exclusion set before any event or open handling runs.
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;

        if (levelToggle != null)
        {
            // All five toggles share one click handler, which reads the toggle states rather than
            // the clicked object.
            UIEventListener.Get(levelToggle.gameObject).onClick = OnCheckChange;
        }
        if (warfareToggle != null)
        {
            UIEventListener.Get(warfareToggle.gameObject).onClick = OnCheckChange;
        }
        if (heroToggle != null)
        {
            UIEventListener.Get(heroToggle.gameObject).onClick = OnCheckChange;
        }
        if (gsToggle != null)
        {
            UIEventListener.Get(gsToggle.gameObject).onClick = OnCheckChange;
        }
        if (guildToggle != null)
        {
            UIEventListener.Get(guildToggle.gameObject).onClick = OnCheckChange;
        }
    }
    protected override void OnOpen()
    {
        base.OnOpen();

        GameCenter.openServiceMng.C2S_ReqOpenServiceWholeTimer();
        GameCenter.openServiceMng.C2S_ReqOpenServiceTimer();
        // Info is requested for four types; the guild tab gets no request here.
        GameCenter.openServiceMng.C2S_ReqOpenServiceInfo(OpenServiceType.Level);
        GameCenter.openServiceMng.C2S_ReqOpenServiceInfo(OpenServiceType.Warfare);
        GameCenter.openServiceMng.C2S_ReqOpenServiceInfo(OpenServiceType.Hero);
        GameCenter.openServiceMng.C2S_ReqOpenServiceInfo(OpenServiceType.Gs);

        // These run straight after the requests using the manager's current values. The events
        // bound in HandEvent repeat them with newer values.
        RefRedPoint();
        RefTimes();
        RefToggle();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            GameCenter.openServiceMng.OnOpenServiceRedPointUpdate += RefRedPoint;
            GameCenter.openServiceMng.OnOpenServiceWholeTimerEvent += RefTimes;
            GameCenter.openServiceMng.OnOpenServiceTimerEvent += RefToggle;
        }
        else
        {
            GameCenter.openServiceMng.OnOpenServiceRedPointUpdate -= RefRedPoint;
            GameCenter.openServiceMng.OnOpenServiceWholeTimerEvent -= RefTimes;
            GameCenter.openServiceMng.OnOpenServiceTimerEvent -= RefToggle;
        }
    }

    protected override void InitSubWndState()
    {
        base.InitSubWndState();

        // Checks the toggle matching the requested sub-window, then lets SetCheckChange open it.
        switch (curSubGUIType)
        {
            case SubGUIType.OPENLEVELRANK:
                if (levelToggle.gameObject != null)
                {
                    levelToggle.value = true;
                }
                break;
            case SubGUIType.OPENWARFARE:
                if (warfareToggle.gameObject != null)
                {
                    warfareToggle.value = true;
                }
                break;
            case SubGUIType.OPENHERORANK:
                if (heroToggle.gameObject != null)
                {
                    heroToggle.value = true;
                }
                break;
            case SubGUIType.OPENGSRANK:
                if (gsToggle.gameObject != null)
                {
                    gsToggle.value = true;
                }
                break;
            case SubGUIType.OPENGUILDRANK:
                if (guildToggle.gameObject != null)
                {
                    guildToggle.value = true;
                }
                break;
        }
        SetCheckChange();
    }

    void OnCheckChange(GameObject _go)
    {
        SetCheckChange();
    }
    private void SetCheckChange()
    {
        // Each toggle is tested separately rather than with else, so if several are on,
        // SwitchToSubWnd is called for each in this order from level to guild.
        if (levelToggle.value)
        {
            SwitchToSubWnd(SubGUIType.OPENLEVELRANK);
        }
        if (warfareToggle.value)
        {
            SwitchToSubWnd(SubGUIType.OPENWARFARE);
        }
        if (heroToggle.value)
        {
            SwitchToSubWnd(SubGUIType.OPENHERORANK);
        }
        if (gsToggle.value)
        {
            SwitchToSubWnd(SubGUIType.OPENGSRANK);
        }
        if (guildToggle.value)
        {
            SwitchToSubWnd(SubGUIType.OPENGUILDRANK);
        }
    }

    void RefRedPoint()
    {
        // Each red dot is shown exactly when its manager flag is set; the guild tab has no dot.
        if (levelTip != null)
        {
            if (GameCenter.openServiceMng.LevelOpenServiceRed)
            {
                levelTip.SetActive(true);
            }
            else
            {
                levelTip.SetActive(false);
            }
        }
        if (warfareTip != null)
        {
            if (GameCenter.openServiceMng.WarfareOpenServiceRed)
            {
                warfareTip.SetActive(true);
            }
            else
            {
                warfareTip.SetActive(false);
            }
        }
        if (heroTip != null)
        {
            if (GameCenter.openServiceMng.HeroOpenServiceRed)
            {
                heroTip.SetActive(true);
            }
            else
            {
                heroTip.SetActive(false);
            }
        }
        if (gsTip != null)
        {
            if (GameCenter.openServiceMng.GsOpenServiceRed)
            {
                gsTip.SetActive(true);
            }
            else
            {
                gsTip.SetActive(false);
            }
        }
    }

    void RefTimes()
    {
        // The label is activated first in both branches; the window is then hidden either on
        // timeout or immediately.
        if (wholeTimerLab != null)
        {
            wholeTimerLab.gameObject.SetActive(true);
            // A positive remaining time starts the countdown; zero or less means the activity is
            // over, so the window is hidden at once.
            if (GameCenter.openServiceMng.OpenServiceWholeTimes > 0)
            {
                wholeTimerLab.StartIntervalTimer(GameCenter.openServiceMng.OpenServiceWholeTimes);
                // onTimeOut is assigned rather than added, so a repeated event leaves a single
                // handler.
                wholeTimerLab.onTimeOut = (x) =>
                {
                    GameCenter.uIMng.HideGUI(GUIType.OPENSERVICEACT);
                };
            }
            else
            {
                GameCenter.uIMng.HideGUI(GUIType.OPENSERVICEACT);
            }
        }
    }

    void RefToggle()
    {
        if (timerLab != null)
        {
            timerLab.gameObject.SetActive(true);
            // A positive remaining tab time starts the countdown; zero or less removes the timed
            // tabs right away in the else branch.
            if (GameCenter.openServiceMng.OpenServiceTimes > 0)
            {
                timerLab.StartIntervalTimer(GameCenter.openServiceMng.OpenServiceTimes);
                // On timeout, each timed tab is hidden and unchecked with Set(false), and the grid
                // is repositioned over the remaining tabs.
                timerLab.onTimeOut = (x) =>
                {
                    if (levelToggle != null)
                    {
                        levelToggle.gameObject.SetActive(false);
                        levelToggle.Set(false);
                    }
                    if (warfareToggle != null)
                    {
                        warfareToggle.gameObject.SetActive(false);
                        warfareToggle.Set(false);
                    }
                    if (heroToggle != null)
                    {
                        heroToggle.gameObject.SetActive(false);
                        heroToggle.Set(false);
                    }
                    if (gsToggle != null)
                    {
                        gsToggle.gameObject.SetActive(false);
                        gsToggle.Set(false);
                    }
                    if (grid != null)
                    {
                        grid.Reposition();
                    }
                };
            }
            else
            {
                // The tab time is already over, so the same four tabs are removed without waiting.
                if (levelToggle != null)
                {
                    levelToggle.gameObject.SetActive(false);
                    levelToggle.Set(false);
                }
                if (warfareToggle != null)
                {
                    warfareToggle.gameObject.SetActive(false);
                    warfareToggle.Set(false);
                }
                if (heroToggle != null)
                {
                    heroToggle.gameObject.SetActive(false);
                    heroToggle.Set(false);
                }
                if (gsToggle != null)
                {
                    gsToggle.gameObject.SetActive(false);
                    gsToggle.Set(false);
                }
                if (grid != null)
                {
                    grid.Reposition();
                }
                // The guild tab is the only one left visible here, so it is checked and its
                // sub-window is opened directly.
                guildToggle.value = true;
                SwitchToSubWnd(SubGUIType.OPENGUILDRANK);
            }
        }
    }
}
