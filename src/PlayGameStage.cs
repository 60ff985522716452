using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A playing stage (city or dungeon): places the main player at the position of the scene the
/// server loaded (0xB104), tells the server the scene is entered, runs and opens the play windows.
/// </summary>
public class PlayGameStage : GameStage
{

    protected virtual void Start()
    {
        MainPlayerInfo info = GameCenter.mainPlayerMng.MainPlayerInfo;
        sceneID = info.SceneID;

        // A new login (another character) brings a new info: the old player object goes.
        if (GameCenter.curMainPlayer != null && GameCenter.curMainPlayer.actorInfo != info)
        {
            GameObject.DestroyImmediate(GameCenter.curMainPlayer.gameObject);
            GameCenter.curMainPlayer = null;
        }
        if (GameCenter.curMainPlayer == null)
        {
            GameCenter.curMainPlayer = MainPlayer.CreateDummy(info);
            if (MainPlayerMng.OnCreateNew != null)
            {
                MainPlayerMng.OnCreateNew();
            }
        }
        AddObject(GameCenter.curMainPlayer);
        Vector3 pos = info.StartPos;
        PlaceGameObjectFromServer(GameCenter.curMainPlayer, (int)pos.x, (int)pos.z, info.Dir, pos.y);

        // The server side of entering comes first, so the stage runs even if a window fails to open.
        sceneMng.C2S_EnterSceneSucceed();

        // The first scene of a login asks the server for the player's other data.
        if (!GameCenter.mainPlayerMng.HasApplySubData)
        {
            GameCenter.mainPlayerMng.ApplySubData();
            GameCenter.mainPlayerMng.UpdateNewFun();
        }
        GameCenter.mainPlayerMng.IsFlying = false;
        Run();

        GameCenter.uIMng.SwitchToUI(GUIType.NONE);
        GameCenter.uIMng.HideGUI(GUIType.LOADING);
        GameCenter.uIMng.HideGUI(GUIType.FAKE_LOADING);
        GameCenter.cameraMng.BlackCoverAll(false);
        if (GameCenter.loginMng.isOnCreateChar)
        {
            GameCenter.uIMng.GenGUI(GUIType.WELCOMEWND, true);
        }
    }

    /// <summary>
    /// Moves the state machine on to running this stage.
    /// </summary>
    protected virtual void Run()
    {
    }

    /// <summary>
    /// Reconnected into the same scene: nothing is rebuilt; the player stays where it is.
    /// </summary>
    public void ExitReconnect()
    {
        GameCenter.instance.IsReConnecteding = false;
        GameCenter.cameraMng.BlackCoverAll(false);
    }

    /// <summary>
    /// Shows the items just gained in the reward box.
    /// </summary>
    public void RandomBoxReward(List<EquipmentInfo> _list)
    {
        GameCenter.inventoryMng.randomChestList = new List<EquipmentInfo>(_list);
        GameCenter.uIMng.GenGUI(GUIType.BOXREWARD, true);
    }

    /// <summary>
    /// Leaving the stage closes the main screen (the next playing stage opens it again).
    /// </summary>
    public override void UnRegistAll()
    {
        CharacterWnd mainWnd = GameCenter.uIMng.GetGui<CharacterWnd>();
        if (mainWnd != null)
        {
            mainWnd.CloseUI();
        }
        if (GameCenter.curMainPlayer != null)
        {
            RemoveObject(GameCenter.curMainPlayer);
        }
        base.UnRegistAll();
    }
}
