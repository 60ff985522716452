/*
 * Shows one spot on the large map and handles clicks on it. FillMapSpot stores the map info and
 * whether the player is on that map. It then sets the name, grays the background for a locked map
 * and shows the current-position marker. Clicking the target button closes the window if the
 * player is already there, asks for confirmation with the cost if the map is unlocked, and
 * otherwise shows message 180.
 */
using System;
using UnityEngine;

public class SingleMapSpot : UnityEngine.MonoBehaviour
{
    public UILabel mapSpotName;

    public UISpriteEx back;

    public GameObject nowPos;

    public GameObject tagetBut;

    public System.Action CloseWnd;

    private LargeMapInfo curMapSpot;

    private bool isInMap = false;

    void Awake()
    {
        // Registered once, so a spot filled again later reads its current fields at click time.
        UIEventListener.Get(tagetBut).onClick += OnClickToFly;
    }

    public void FillMapSpot(LargeMapInfo info, bool isHere)
    {
        curMapSpot = info;
        isInMap = isHere;
        if (mapSpotName != null)
        {
            mapSpotName.text = curMapSpot.MapName;
        }
        if (back != null)
        {
            back.IsGray = curMapSpot.HadUnLock == true ? UISpriteEx.ColorGray.NORMAL : UISpriteEx.ColorGray.GRAY;
        }
        if (nowPos != null)
            nowPos.SetActive(isHere);
    }

    protected void OnClickToFly(GameObject obj)
    {
        // Clicks before FillMapSpot has run do nothing.
        if (curMapSpot != null)
        {
            if (isInMap)
            {
                if (CloseWnd != null)
                    CloseWnd();

                return;
            }
            if (curMapSpot.HadUnLock)
            {
                // The first callback requests the flight to this spot's MapID and hides the large
                // map. The second callback does nothing.
                GameCenter.messageMng.AddClientMsg(181,new string[]{curMapSpot.MapName,curMapSpot.CeleportCast.ToString()}, delegate(object[] p) 
                {
                    GameCenter.largeMapMng.C2S_AskFlyMapPoint(curMapSpot.MapID);

                    GameCenter.uIMng.HideGUI(GUIType.LARGEMAP);
                }, delegate(object[] p)
                {

                });
            }
            else
                GameCenter.messageMng.AddClientMsg(180);
        }
    }
}
