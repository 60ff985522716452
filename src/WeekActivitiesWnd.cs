/*
 * The main weekly-activities window. It builds one tab for each currently open activity from
 * GameCenter.goblinTreasureMng and maps each activity type to that tab's UIToggle. Clicking a tab
 * finds which toggle is on and switches to the matching sub-window. InitSubWndState selects the
 * tab and sub-window that match curSubGUIType. Only one sub-window is shown at a time, and the
 * tabs are rebuilt on open and whenever OnWeekActiveIsOpenEvent fires while events are bound.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

public class WeekActivitiesWnd : GUIBase
{
    public GameObject closeBtn;
    public UIGrid activeTogPoint;
    public WeekActivitiesBonesToggle singlePrefab;


    /// <summary>
    /// Pool of tabs. It only grows; tabs that are not needed are hidden.
    /// </summary>
    protected List<WeekActivitiesBonesToggle> togColl = new List<WeekActivitiesBonesToggle>();
    /// <summary>
    /// Rebuilt in each Refresh from the list of open activities, using each activity id cast to
    /// OpenChildType as the key.
    /// </summary>
    protected Dictionary<OpenChildType, UIToggle> toggleArray = new Dictionary<OpenChildType, UIToggle>();
    private void Awake()
    {
        // Only one sub-window is shown at a time, and the window starts with none selected.
        mutualExclusion = true;
        curSubGUIType = SubGUIType.NONE;
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = TryClose;
        }
    }

    protected override void OnOpen()
    {
        // PASSREWARD has no case in InitSubWndState or SwitchSubWnd. The visible tab is chosen by
        // the simulated click below.
        curSubGUIType = SubGUIType.PASSREWARD;
        Refresh();
        if (toggleArray.Count > 0)
        {
            foreach (UIToggle tog in toggleArray.Values)
            {
                // Sends OnClick to the first toggle the dictionary enumerates, as if the user had
                // clicked it. The break stops after that single toggle.
                tog.SendMessage("OnClick", tog.gameObject, SendMessageOptions.DontRequireReceiver);
                break;
            }
        }
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.goblinTreasureMng.OnWeekActiveIsOpenEvent += Refresh;
        }
        else
        {
            GameCenter.goblinTreasureMng.OnWeekActiveIsOpenEvent -= Refresh;
        }
    }

    void Refresh()
    {
        // With no open activities, or with no grid assigned, nothing changes: the old tabs and
        // mappings stay.
        if (GameCenter.goblinTreasureMng.CurWeekActiveIsOpenInfoList.Count > 0 && activeTogPoint != null)
        {
            // The map is cleared and refilled so that closed activities drop out. If two entries
            // share an id, only the last tab is kept for it.
            toggleArray.Clear();
            for (int i = 0; i < togColl.Count; i++)
            {
                togColl[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < GameCenter.goblinTreasureMng.CurWeekActiveIsOpenInfoList.Count; i++)
            {
                if (togColl.Count <= i)
                {
                    WeekActivitiesBonesToggle go = singlePrefab.CreateNew(activeTogPoint.transform);
                    togColl.Add(go);
                }

                togColl[i].gameObject.SetActive(true);
                togColl[i].Refresh(GameCenter.goblinTreasureMng.CurWeekActiveIsOpenInfoList[i]);
                toggleArray[(OpenChildType)GameCenter.goblinTreasureMng.CurWeekActiveIsOpenInfoList[i].id] = togColl[i].GetComponent<UIToggle>();
                // Assigned with =, so repeated refreshes do not stack click handlers on reused
                // tabs.
                UIEventListener.Get(togColl[i].gameObject).onClick = SwitchSubWnd;
            }

            activeTogPoint.Reposition();
        }
    }

    protected override void InitSubWndState()
    {
        base.InitSubWndState();
        // Each case turns on the tab for the current sub-window type and then opens that
        // sub-window.
        switch (curSubGUIType)
        {
            case SubGUIType.MYSTERYPACKAGE:
                if (toggleArray[OpenChildType.MYSTERYPACKAGE] != null)
                {
                    toggleArray[OpenChildType.MYSTERYPACKAGE].value = true;
                    SwitchToSubWnd(SubGUIType.MYSTERYPACKAGE);
                }
                break;
            case SubGUIType.TIMESDISCOUNTS:
                if (toggleArray[OpenChildType.TIMESDISCOUNTS] != null)
                {
                    toggleArray[OpenChildType.TIMESDISCOUNTS].value = true;
                    SwitchToSubWnd(SubGUIType.TIMESDISCOUNTS);
                }
                break;
            case SubGUIType.PREROGATIVEDIAMOND:
                if (toggleArray[OpenChildType.PREROGATIVEDIAMOND] != null)
                {
                    toggleArray[OpenChildType.PREROGATIVEDIAMOND].value = true;
                    SwitchToSubWnd(SubGUIType.PREROGATIVEDIAMOND);
                }
                break;
            case SubGUIType.PREROGATIVEBAG:
                if (toggleArray[OpenChildType.PREROGATIVEBAG] != null)
                {
                    toggleArray[OpenChildType.PREROGATIVEBAG].value = true;
                    SwitchToSubWnd(SubGUIType.PREROGATIVEBAG);
                }
                break;
            case SubGUIType.SLYDERADVENTURES:
                if (toggleArray[OpenChildType.SLYDERADVENTURES] != null)
                {
                    toggleArray[OpenChildType.SLYDERADVENTURES].value = true;
                    SwitchToSubWnd(SubGUIType.SLYDERADVENTURES);
                }
                break;
        }
    }

    protected void SwitchSubWnd(GameObject _go)
    {
        // PASSREWARD is the fallback when no toggle is on. It has no case below, so in that case
        // no sub-window is switched.
        OpenChildType tempOpenChildType = OpenChildType.PASSREWARD;
        // Takes the first toggle found whose value is true.
        foreach (OpenChildType type in toggleArray.Keys)
        {
            if (toggleArray[type].value)
            {
                tempOpenChildType = type;
                break;
            }
        }
        switch (tempOpenChildType)
        {
            case OpenChildType.MYSTERYPACKAGE:
                SwitchToSubWnd(SubGUIType.MYSTERYPACKAGE);
                break;
            case OpenChildType.TIMESDISCOUNTS:
                SwitchToSubWnd(SubGUIType.TIMESDISCOUNTS);
                break;
            case OpenChildType.PREROGATIVEDIAMOND:
                SwitchToSubWnd(SubGUIType.PREROGATIVEDIAMOND);
                break;
            case OpenChildType.PREROGATIVEBAG:
                SwitchToSubWnd(SubGUIType.PREROGATIVEBAG);
                break;
            case OpenChildType.SLYDERADVENTURES:
                SwitchToSubWnd(SubGUIType.SLYDERADVENTURES);
                break;
        }
    }
}
