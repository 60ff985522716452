/*
 * Keeps the newbie-guide table and a registry of UI widgets keyed by instance ID, and decides
 * which guide is current. CreateNew returns the GameCenter instance when one exists and rehooks
 * InitGuide on MainPlayerMng.OnCreateNew. InitGuide then fills the full table and a second table
 * holding entries whose guildstep is 1. UpdateNewFun and OnKillMonster scan that second table for
 * an unfinished entry matching the player's dungeon and level (and, for OnKillMonster, the kill
 * count). They then assign CurGuildInstanceID, which marks the ID done and fires DoGuide.
 * Registered widgets let guide UI read positions and sizes and fake clicks, and the last shown ID
 * persists in PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class NewbieGuideMng
{
    public System.Action SkipGuideEvent;

    public System.Action UpdateGuide;

    /// <summary>
    /// Receives the current guide ID; fired by the CurGuildInstanceID setter and by widget
    /// registration while a guide is active.
    /// </summary>
    public System.Action<int> DoGuide;

    public System.Action OpenLittleMap;

    public System.Action SetTaskTeamToggle;

    public System.Action OnFinisdeNewBie;

    /// <summary>
    /// Makes the first UpdateNewFun call after construction a no-op; Init does not reset it, so an
    /// instance reused by CreateNew keeps its value.
    /// </summary>
    private bool firstOpen = true;
    private Dictionary<int, NewGuideRef> newbieGuideDic = new Dictionary<int, NewGuideRef>();
    /// <summary>
    /// Holds only entries whose guildstep is 1 and is the set the dungeon and kill scans search;
    /// neither Init nor InitGuide clears it, so reloads only add or overwrite entries by ID.
    /// </summary>
    private Dictionary<int, NewGuideRef> newbieGuideLinkDic = new Dictionary<int, NewGuideRef>();
    /// <summary>
    /// Zero means no guide is active; the checks that fire DoGuide or report IsInGuide compare
    /// against 0.
    /// </summary>
    private int curGuildInstanceID = 0;
    private int curStep;

    public System.Action<string> OnLoginAdvertEvent;
    protected bool canOpenLoginAdvertWnd = true;

    /// <summary>
    /// Each ID assigned through CurGuildInstanceID is appended here, duplicates included, and both
    /// scans skip IDs found here; Init clears it, so it only covers the current session, unlike
    /// LastShowGuidID.
    /// </summary>
    private List<int> haveDoneGuide = new List<int>();


    /// <summary>
    /// The first widget registered under an instance ID stays; later ones with the same ID are
    /// ignored until that entry is deleted.
    /// </summary>
    private Dictionary<int, UIInstanceCtrl> newGuideWidget = new Dictionary<int, UIInstanceCtrl>();

    /// <summary>
    /// Reusing the existing instance keeps its widgets and link-table entries. UnRegist must run
    /// before Init, because += on the static OnCreateNew would otherwise add InitGuide a second
    /// time and load the table twice per event.
    /// </summary>
    public static NewbieGuideMng CreateNew(MainPlayerMng mng)
    {
       
        if (GameCenter.newbieGuideMng == null)
        {
            NewbieGuideMng tempMng = new NewbieGuideMng();
            tempMng.Init(mng);
            return tempMng;
        }
        else
        {
            GameCenter.newbieGuideMng.UnRegist(mng);
            GameCenter.newbieGuideMng.Init(mng);
            return GameCenter.newbieGuideMng;
        }
    }

    private void Init(MainPlayerMng mng)
    {
        // Only the full table and the done list are reset here; the link table, widget registry
        // and current ID carry over, and the full table stays empty until OnCreateNew fires
        // InitGuide.
        newbieGuideDic.Clear();
        haveDoneGuide.Clear();
        CanOpenLoginAdvertWnd = true;

        MainPlayerMng.OnCreateNew += InitGuide;
    }

    private void UnRegist(MainPlayerMng mng)
    {
        MainPlayerMng.OnCreateNew -= InitGuide;
        CanOpenLoginAdvertWnd = true;
    }
    public void SkipGuideOperator()
    {
        if (SkipGuideEvent != null)
        {
            SkipGuideEvent();
        }
    }

    public bool FirstOpen
    {
        get { return firstOpen; }
        set { firstOpen = value; }
    }
    public Dictionary<int, NewGuideRef> NewbieGuideDic
    {
        get { return newbieGuideDic; }
    }

    public Dictionary<int, UIInstanceCtrl> NewGuideWidget
    {
        get
        {
            return newGuideWidget;
        }
    }

    /// <summary>
    /// DoGuide fires once per array element while a guide is active, whether or not that element is
    /// the guide's target; an empty array fires nothing. Unlike AddWidget, there is no widgetID
    /// match check.
    /// </summary>
    public void AddWidgets(UIInstanceCtrl[] widgets)
    {
        for (int i = 0; i < widgets.Length; i++)
        {
            if (!newGuideWidget.ContainsKey(widgets[i].instanceID))
            {
                newGuideWidget[widgets[i].instanceID] = widgets[i];
            }
         
            if (DoGuide != null && curGuildInstanceID != 0)
            {
                DoGuide(curGuildInstanceID);
            }
        }
    }

    public void AddWidgets(List<UIInstanceCtrl> widgets)
    {
        for (int i = 0; i < widgets.Count; i++)
        {
            if (!newGuideWidget.ContainsKey(widgets[i].instanceID))
            {
                newGuideWidget[widgets[i].instanceID] = widgets[i];
            }
            if (DoGuide != null && curGuildInstanceID != 0)
            {
                DoGuide(curGuildInstanceID);
            }
        }
    }
    /// <summary>
    /// Re-fires DoGuide only when the added widget is the current guide's target, so the guide can
    /// attach once its target appears.
    /// </summary>
    public void AddWidget(UIInstanceCtrl widget)
    {
        if (!newGuideWidget.ContainsKey(widget.instanceID))
        {
            newGuideWidget[widget.instanceID] = widget;
        }

        if (DoGuide != null && curGuildInstanceID != 0)
        {
            // CurGuide is null when the current ID is missing from the guide table, so nothing
            // fires until that ID is loaded.
            if (CurGuide != null && CurGuide.widgetID == widget.instanceID)
            {
                DoGuide(curGuildInstanceID);
            }
        }
    }
    /// <summary>
    /// Removal is by instanceID only, so passing any object with a matching ID drops whatever
    /// widget is registered under that ID; unknown IDs are ignored.
    /// </summary>
    public void DeleteWidgets(UIInstanceCtrl[] widgets)
    {
        for (int i = 0; i < widgets.Length; i++)
        {
            if (newGuideWidget.ContainsKey(widgets[i].instanceID))
            {
                newGuideWidget.Remove(widgets[i].instanceID);
            }
        }
    }

    public void DeleteWidgets(List<UIInstanceCtrl> widgets)
    {
        for (int i = 0; i < widgets.Count; i ++)
        {
            if (newGuideWidget.ContainsKey(widgets[i].instanceID))
            {
                newGuideWidget.Remove(widgets[i].instanceID);
            }
        }
    }
    public void DeleteWidget(UIInstanceCtrl widget)
    {
        if (newGuideWidget.ContainsKey(widget.instanceID))
        {
            newGuideWidget.Remove(widget.instanceID);
        }
    }


    /// <summary>
    /// Returns the world position; an unregistered ID yields Vector3.zero, which callers cannot
    /// tell apart from a widget at the origin.
    /// </summary>
    public Vector3 GetPosByWidgetID(int ID)
    {
        if (newGuideWidget.ContainsKey(ID))
        {
            return newGuideWidget[ID].gameObject.transform.position;
        }
       
        return Vector3.zero;
    }
    /// <summary>
    /// Returns the BoxCollider centre in the widget's local space, or zero when the ID is
    /// unregistered or has no collider.
    /// </summary>
    public Vector3 GetBoxColliderByWidgetID(int ID)
    {
        if (newGuideWidget.ContainsKey(ID))
        {
            BoxCollider col = newGuideWidget[ID].GetComponent<BoxCollider>();
            if (col != null)
            {
                return col.center;
            }
        }
        return Vector3.zero;
    }
        /// <summary>
        /// Falls back in order: collider size, then UIWidget.localSize, then a 100 by 100 default
        /// with z 0. For example, a registered widget with no collider but a 200 by 50 UIWidget
        /// returns (200, 50, 0).
        /// </summary>
        public Vector3 GetSizeByWidgetID(int ID)
        {
            if (newGuideWidget.ContainsKey(ID))
            {
                BoxCollider col = newGuideWidget[ID].GetComponent<BoxCollider>();
                if(col != null)
                {
                    return col.size;
                }
                UIWidget widget = newGuideWidget[ID].GetComponent<UIWidget>();
                if(widget != null)
                {
                    return widget.localSize;
                }

            }
            return new Vector3(100, 100);
        }

    /// <summary>
    /// Fakes a player tap on the registered widget: turns on any UIToggle, calls onClick, then
    /// sends onPress true followed by false to mimic press and release. Unregistered IDs do
    /// nothing.
    /// </summary>
    public void OnClickWidget(int ID, int type)
    {
        if (newGuideWidget.ContainsKey(ID) && newGuideWidget[ID].gameObject != null)
        {
            UIToggle toggle = newGuideWidget[ID].GetComponent<UIToggle>();
            if (toggle != null)
            {
                toggle.value = true;
            }

            if (UIEventListener.Get(newGuideWidget[ID].gameObject).onClick != null)
            {
                // A type of -1 leaves the listener's existing parameter untouched; any other value
                // reaches the onClick handler through parameter.
                if (type != -1)
                {
                    UIEventListener.Get(newGuideWidget[ID].gameObject).parameter = type;
                }
                UIEventListener.Get(newGuideWidget[ID].gameObject).onClick(newGuideWidget[ID].gameObject);
            }

            // Re-checking the key keeps the press step from indexing a widget removed from the
            // registry during onClick.
            if (newGuideWidget.ContainsKey(ID) && UIEventListener.Get(newGuideWidget[ID].gameObject).onPress != null)
            {
                UIEventListener.Get(newGuideWidget[ID].gameObject).onPress(newGuideWidget[ID].gameObject, true);
                UIEventListener.Get(newGuideWidget[ID].gameObject).onPress(newGuideWidget[ID].gameObject, false);
            }

        }
    }


    public bool IsInGuide
    {
        // A guide blocks input only when one is active and its islock flag is 1; a current ID
        // missing from the table reports false here.
        get { return (curGuildInstanceID != 0) && CurGuide != null && CurGuide.islock == 1; }
    }

    public int CurGuildInstanceID
    {
        get
        {
            return curGuildInstanceID;
        }

        // The ID is recorded as done before DoGuide runs, so handlers and later scans already
        // treat it as finished. Assigning 0 also appends 0 and fires DoGuide(0).
        set
        {
            curGuildInstanceID = value;
            haveDoneGuide.Add(CurGuildInstanceID);
            if (DoGuide != null)
            {
                DoGuide(curGuildInstanceID);
            }
        }
    }

    /// <summary>
    /// Looks the ID up in the full table, not the link table, so entries with any guildstep
    /// resolve.
    /// </summary>
    public NewGuideRef CurGuide
    {
        get
        {
            if (newbieGuideDic.ContainsKey(curGuildInstanceID))
            {
                return newbieGuideDic[curGuildInstanceID];
            }
            else
            {
                return null;
            }
        }
    }

    /// <summary>
    /// Returns null for an ID absent from the full table, including any lookup before InitGuide has
    /// run.
    /// </summary>
    public NewGuideRef GetGuideRef(int id)
    {
        if (newbieGuideDic.ContainsKey(id))
        {
            return newbieGuideDic[id];
        }
        return null;
    }


    public int CurStep
    {
        get
        {
            return curStep;
        }
    }

    public bool CanOpenLoginAdvertWnd
    {
        get { return canOpenLoginAdvertWnd; }
        set { canOpenLoginAdvertWnd = value; }
    }
    private void LvNewbieGuide(ActorBaseTag _tag, int _value, bool _bool)
    {
        if (_tag == ActorBaseTag.Level)
        {
        }
        else if (ActorBaseTag.DungeonID == _tag) {
        }
    }

    /// <summary>
    /// Picks at most one guide per call: the first link-table entry, in dictionary enumeration
    /// order, that is not done this session, whose taskID equals the player's DungeonID, whose
    /// level is at or below the player's level, and that is not the last one shown. Example: in
    /// dungeon 5 at level 10, an entry with taskID 5 and level 8 qualifies, while one with level 12
    /// waits.
    /// </summary>
    public void UpdateNewFun()
    {
        if (firstOpen)
        {
            firstOpen = false;
            return;
        }
        foreach (int id in newbieGuideLinkDic.Keys)
        {
            if (!haveDoneGuide.Contains(id))
            {
                if (newbieGuideLinkDic[id].taskID == GameCenter.mainPlayerMng.MainPlayerInfo.DungeonID && 
                    (newbieGuideLinkDic[id].level <= GameCenter.mainPlayerMng.MainPlayerInfo.Level))
                {
                    // Comparing against the persisted ID stops the same guide from re-showing
                    // after a restart, when haveDoneGuide is empty again.
                    if(id != LastShowGuidID)
                    {
                        // The setter, not the field, records the ID as done and fires DoGuide;
                        // break limits the call to one guide.
                        CurGuildInstanceID = id;
                        LastShowGuidID = id;
                        break;
                    }
                }
            }
        }
    }

/// <summary>
/// Same selection as UpdateNewFun plus an exact monsterNum match, so an entry needing 10 kills
/// triggers only on a call with killCount 10, not 11; there is no firstOpen skip here.
/// </summary>
public void OnKillMonster(int killCount)
{
    foreach(KeyValuePair<int, NewGuideRef> kv in newbieGuideLinkDic)
        {
        int id = kv.Key;
        if (!haveDoneGuide.Contains(id))
            {
                if (newbieGuideLinkDic[id].taskID == GameCenter.mainPlayerMng.MainPlayerInfo.DungeonID &&
                     (newbieGuideLinkDic[id].level <= GameCenter.mainPlayerMng.MainPlayerInfo.Level) && newbieGuideLinkDic[id].monsterNum == killCount)
                {

                    if (id != LastShowGuidID)
                    {
                        CurGuildInstanceID = id;
                        LastShowGuidID = id;
                        break;
                    }
                }
            }


    }
}

    /// <summary>
    /// Stored under "&lt;ServerInstanceID&gt;_GuidID", e.g. "1234_GuidID" for instance 1234, so
    /// each ServerInstanceID keeps its own value; -1 is returned when nothing is stored.
    /// </summary>
    public int LastShowGuidID
    {
        get
        {
            string keyStr = GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID.ToString() + "_GuidID";
            if (PlayerPrefs.HasKey(keyStr))
            {
                return PlayerPrefs.GetInt(keyStr);
            }
            else
            {
                return -1;
            }
        }

        set
        {
            string keyStr = GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID.ToString() + "_GuidID";
            PlayerPrefs.SetInt(keyStr, value);
        }
    }




/// <summary>
/// Rebuilds the full table from config on each OnCreateNew; a repeated id keeps the last row, and
/// rows with guildstep 1 are also copied into the link table.
/// </summary>
private void InitGuide()
    {
        List<NewGuideRef> temp = ConfigMng.Instance.NewGuideList();
        newbieGuideDic.Clear();
        for (int i = 0; i < temp.Count; i++)
        {
            newbieGuideDic[temp[i].id] = temp[i];
            if(temp[i].guildstep == 1)
            {
                newbieGuideLinkDic[temp[i].id] = temp[i];
            }
        }
    }


    /// <summary>
    /// Reports the next guide step to the server: with GuideStep 3 the packet carries 4.
    /// </summary>
    public void DoneInitGuide()
    {
        pt_action_int_d003 pt = new pt_action_int_d003();
        pt.action = 2009; //  指引步数
        int doID = GameCenter.mainPlayerMng.MainPlayerInfo.GuideStep;
        pt.data = (ulong)(doID + 1);

        NetMsgMng.SendMsg(pt);
    }

}
