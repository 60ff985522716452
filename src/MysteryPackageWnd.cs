/*
 * Shows the current mystery-package activity: a description, a start~end date range, and one
 * MysteryPackageUI row for each package entry held by GameCenter.goblinTreasureMng. The first time
 * the window opens it clears the activity's red point, and every open redraws the window. While
 * events are bound, each OnMysteryPackageUpdate redraws it again. Rows are kept in a pool and
 * reused across redraws. When there are no entries, an "activity ended" object takes the grid's
 * place.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

public class MysteryPackageWnd : SubWnd
{
    public UILabel activeDes;
    public UILabel activeTime;
    
    public GameObject activeEnd;
    [Header("礼包")]
    public UIGrid point;
    public MysteryPackageUI mysteryPackageUI;

    /// <summary>
    /// Pool of rows created so far. It only grows; rows that are not needed are hidden.
    /// </summary>
    protected List<MysteryPackageUI> list = new List<MysteryPackageUI>();


    private void Awake()
    {

    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // The flag makes the red-point removal a one-time step, so later opens skip it.
        if (GameCenter.goblinTreasureMng.mysteryPackageToggleIsClick == false)
        {
            GameCenter.goblinTreasureMng.mysteryPackageToggleIsClick = true;
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.MysteryPackageRed);
        }

        Refresh();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        // Adding the same handler twice would make Refresh run twice per update, so each bind must
        // be matched by an unbind.
        if (_bind)
        {
            GameCenter.goblinTreasureMng.OnMysteryPackageUpdate += Refresh;
        }
        else
        {
            GameCenter.goblinTreasureMng.OnMysteryPackageUpdate -= Refresh;
        }
    }

    void Refresh()
    {
        if (activeDes != null)
        {
            activeDes.text = GameCenter.goblinTreasureMng.MysteryPackageDes;
        }
        if (activeTime != null)
        {
            activeTime.text = TimeStamp.TimeToDayString(GameCenter.goblinTreasureMng.MysteryPackageStartTime) + "~" + TimeStamp.TimeToDayString(GameCenter.goblinTreasureMng.MysteryPackageEndTime);
        }

        // With no entries, or with no grid assigned, the else branch shows activeEnd instead of
        // the rows.
        if (GameCenter.goblinTreasureMng.MysteryPackageList.Count > 0 && point != null)
        {
            if (activeEnd != null)
            {
                activeEnd.SetActive(false);
            }
            if (point != null)
            {
                point.gameObject.SetActive(true);
            }
            // Every pooled row is hidden first so that rows left over from a longer earlier list
            // stay hidden. For example, with 5 pooled rows and 3 entries, all 5 are hidden and the
            // first 3 are shown again.
            for (int i = 0; i < list.Count; i++)
            {
                list[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < GameCenter.goblinTreasureMng.MysteryPackageList.Count; i++)
            {
                // A new row is created only when the pool is too short. With 2 pooled rows and 3
                // entries, one new row is cloned into the grid.
                if (list.Count <= i)
                {
                    MysteryPackageUI go = mysteryPackageUI.CreateNew(point.transform);
                    list.Add(go);
                }

                list[i].gameObject.SetActive(true);
                list[i].SetData(GameCenter.goblinTreasureMng.MysteryPackageList[i]);
            }

            // Lays the grid out again after rows were shown or hidden.
            point.Reposition();
        }
        else
        {
            if (activeEnd != null)
            {
                activeEnd.SetActive(true);
            }

            if (point != null)
            {
                point.gameObject.SetActive(false);
            }
        }
    }
}
