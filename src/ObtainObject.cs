/*
 * Acts as one clickable entry in an item-source list. FillSource shows a source record's name,
 * system name and icon, and the button bound in Awake runs TurnToGUI to send the player to the
 * window that source points at. TurnToGUI passes through a chain of gates: function unlocked, home
 * building unlocked, map progress and restricted scene types. It posts a client message and stops
 * at the first gate that fails. When it does navigate, it raises OnClick so an owning list can
 * react, for example by closing itself.
 */
using UnityEngine;

public class ObtainObject : MonoBehaviour
{
    /// <summary>
    /// Raised only after TurnToGUI has switched UI, with the clicked button as argument; it is not
    /// raised when a gate fails or when the source names no window.
    /// </summary>
    public System.Action<GameObject> OnClick;
    /// <summary>
    /// When set, a successful navigation also hides the ATRENGTHAFTERDIE window.
    /// </summary>
    public bool isInStrongHitWnd = false;
    public int wndTypeId;
    public UILabel obtainName;
    public UILabel obtainSysName;
    public UISprite obtainIcon;
    public GameObject obtainBtn;

    private SourceRef sourceInfo;


    private void Awake()
    {
        UIEventListener.Get(obtainBtn).onClick = TurnToGUI;
    }

    public void FillSource(SourceRef source)
    {
        sourceInfo = source;
        if (obtainName != null)
        {
            obtainName.text = sourceInfo.sourceName;
        }
        SysOpenRef info = ConfigMng.Instance.GetSysOpenRef((FunctionType)sourceInfo.sysId);
        if (info != null && obtainSysName != null)
        {
            obtainSysName.text = info.sysName;
        }
        if (obtainIcon != null)
        {
            obtainIcon.spriteName = sourceInfo.pic;
        }
        
    }

    protected void TurnToGUI(GameObject obj)
    {
        // Falls back to the config entry for wndTypeId when FillSource was never called; if
        // neither gives a source, the click does nothing.
        if (sourceInfo == null)
            sourceInfo = ConfigMng.Instance.GetSourceRef(wndTypeId);
        if (sourceInfo == null)
            return;
        // A sysId of zero or less means no function gate; otherwise a locked function shows that
        // system's configured text and stops.
        if (sourceInfo.sysId > 0)
        {
            if (!GameCenter.mainPlayerMng.IsCanOpenFun((FunctionType)sourceInfo.sysId))
            {
                SysOpenRef sysInfo = ConfigMng.Instance.GetSysOpenRef((FunctionType)sourceInfo.sysId);
                if (sysInfo != null)
                {
                    GameCenter.messageMng.AddClientMsg(sysInfo.text);
                }
                return;
            }
        }
        // Dungeon config for the player's current scene; its id is compared with each home
        // building's unlock checkpoint.
        DungeonRef checkpoint = ConfigMng.Instance.GetDungeonSceneTypeRef(GameCenter.mainPlayerMng.MainPlayerInfo.SceneID);
        // FARM and QUARTS both open the HOME window, gated by home building unlock entries 2 and
        // 3. They return before the scene check below, so that check does not apply to them.
        if (sourceInfo.guiType == GUIType.FARM)
        {
            HomeBuildingUnlockRef unLockRef = ConfigMng.Instance.GetHomeBuildingUnlockRefId(2);
            if (checkpoint.id >= unLockRef.lock_Checkpoint)
            {
                GameCenter.uIMng.SwitchToUI(GUIType.HOME);
                ToolTipMng.CloseAllTooltip();
            }
            else if (unLockRef != null)
            {
                GameCenter.messageMng.AddClientMsg(unLockRef.des);
            }
            return;
        }
        if (sourceInfo.guiType == GUIType.QUARTS)
        {
            HomeBuildingUnlockRef unLockRef = ConfigMng.Instance.GetHomeBuildingUnlockRefId(3);
            if (checkpoint.id >= unLockRef.lock_Checkpoint)
            {
                GameCenter.uIMng.SwitchToUI(GUIType.HOME);
                ToolTipMng.CloseAllTooltip();
            }
            else if (unLockRef != null)
            {
                GameCenter.messageMng.AddClientMsg(unLockRef.des);
            }
            return;
        }
        // MAINMAP only checks map progress here; the map opens in the switch below, after the
        // scene check.
        if(sourceInfo.guiType == GUIType.MAINMAP)
        {
            // Example: DungeonID 4 with uiType 6 posts message 566 and stops; a DungeonID of 6 or
            // more passes on.
            if(GameCenter.mainPlayerMng.MainPlayerInfo.DungeonID < sourceInfo.uiType)
            {
                GameCenter.messageMng.AddClientMsg(566);
                return;
            }
        }

        // Navigation is refused with message 481 while the stage is any of these seven scene
        // types.
        if (GameCenter.curGameStage.SceneType == SceneType.ARENA || GameCenter.curGameStage.SceneType == SceneType.GLOBALARENA || GameCenter.curGameStage.SceneType == SceneType.BATTLEFIELD || GameCenter.curGameStage.SceneType == SceneType.COUNTRYWARFIELD ||
            GameCenter.curGameStage.SceneType == SceneType.COMPLEXARENA || GameCenter.curGameStage.SceneType == SceneType.MELLEBOSS || GameCenter.curGameStage.SceneType == SceneType.MINING_GRAB)
        {
            GameCenter.messageMng.AddClientMsg(481);
            return;
        }
        // Tooltips close even when the source names no window; in that case nothing opens and
        // OnClick is not raised.
        ToolTipMng.CloseAllTooltip();
        if (sourceInfo.guiType != GUIType.NONE || sourceInfo.subWndType != SubGUIType.NONE)
        {
            GameCenter.uIMng.SwitchToUI(GUIType.NONE);
            // uiType is read per target: a map id for MAINMAP, a DungeonsType for ADVENTURE, and a
            // MallType for the NORMALMALL sub window, which opens after its main GUI.
            if (sourceInfo.guiType == GUIType.MAINMAP)
            {
                GameCenter.chapterMng.OpenMapWnd(GUIType.MAINMAP, sourceInfo.uiType);
            }
            else if (sourceInfo.guiType == GUIType.ADVENTURE)
            {
                GameCenter.dungeonMng.OpenDungeonWndByType((DungeonsType)sourceInfo.uiType);
            }
            else if (sourceInfo.guiType == GUIType.RANDCHEST)
            {
                GameCenter.randomChestMng.JacketPotOpenType = JacketPotType.RANDCHEST;
                GameCenter.uIMng.SwitchToUI(GUIType.RANDCHEST);
            }
            else
            {
                if (sourceInfo.subWndType != SubGUIType.NONE)
                {
                    GameCenter.uIMng.SwitchToUI(sourceInfo.guiType, sourceInfo.subWndType);
                }
                else
                {
                    GameCenter.uIMng.SwitchToUI(sourceInfo.guiType);
                }
                if (sourceInfo.subWndType == SubGUIType.NORMALMALL)
                {
                    GameCenter.mallMng.OpenMallSubWnd((MallType)sourceInfo.uiType);
                }
            }
            if (isInStrongHitWnd)
            {
                GameCenter.uIMng.HideGUI(GUIType.ATRENGTHAFTERDIE);
            }
            if (OnClick != null)
            {
                OnClick(obj);
            }
        }

    }
}
