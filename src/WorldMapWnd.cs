/*
 * World map window. While bound it listens for large map updates and fills each spot with its
 * map's info, marking the spot of the player's current scene. The close button or any spot's
 * CloseWnd event closes the window.
 */
using System.Collections.Generic;
using UnityEngine;

public class WorldMapWnd : SubWnd
{
    public GameObject closeBtn;

    public SingleMapSpot[] mapSpots;

    void Awake()
    {
        UIEventListener.Get(closeBtn.gameObject).onClick += OnClickClose;
        for (int i = 0; i < mapSpots.Length; i++)
        {
            mapSpots[i].CloseWnd += CloseThisWnd;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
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
            // Subscribing before AllMapAdd means any update it raises reaches ReFreshMapSpot.
            GameCenter.largeMapMng.UpdateLargeMap += ReFreshMapSpot;
            GameCenter.largeMapMng.AllMapAdd();
        }
        else
        { 
            GameCenter.largeMapMng.UpdateLargeMap -= ReFreshMapSpot;
        }
    }

    private void OnClickClose(GameObject _obj)
    {
        CloseUI();
    }

    void ReFreshMapSpot()
    {
        Dictionary<int, LargeMapInfo> largeMapDic = GameCenter.largeMapMng.LargeMapDic;

        int mainPlayerMapId = GameCenter.mainPlayerMng.MainPlayerInfo.SceneID;
        foreach(int key in largeMapDic.Keys)
        {
            // Keys are 1-based spot indexes: key 3 fills mapSpots[2], and keys past the end of the
            // array are skipped.
            if(key <= mapSpots.Length)
            {
                mapSpots[key - 1].FillMapSpot(largeMapDic[key], mainPlayerMapId==largeMapDic[key].TargetScene); 
            }
        }
    }

    void CloseThisWnd()
    {
        CloseUI();
    }
}
