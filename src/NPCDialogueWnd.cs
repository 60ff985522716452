/*
 * NPC dialogue window. Each time it is enabled it reads the player's current target; if that
 * target is an NPC, it closes and reopens npcWnd with that NPC's scene info and moves the camera
 * to the NPC's focus settings. Disabling returns the camera to the main player, a player move
 * hides the window, and the close button switches all UI off after a 0.1 second delay.
 */
using UnityEngine;

public class NPCDialogueWnd : GUIBase
{

    //NPC 对话窗口
    public NpcWnd npcWnd;
    public GameObject close;

	private void Awake() 
    {
        mutualExclusion = true;
        Layer = GUIZLayer.NORMALWINDOW;
	}

    private void Start()
    {
        UIEventListener.Get(close).onClick = OnClickClose;
    }

    void OnClickClose(GameObject games)
    {
        Invoke("OnClickCloseDelay", 0.1f);
    }

    void OnClickCloseDelay()
    {
        GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
    }

    void OnDestroy()
    {
        PlayGameStage stage = GameCenter.curGameStage as PlayGameStage;
        // Task NPC dialog state is restored only while the current stage is a PlayGameStage.
        if (stage == null) return;
        GameCenter.taskMng.SetNPCDialogActive(true);
    }


    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            GameCenter.curMainPlayer.OnMoveStart += OnMainPlayerMove;
        }
        else
        {
            GameCenter.curMainPlayer.OnMoveStart -= OnMainPlayerMove;
        }
    }

    void Update()
    {

    }

    protected void OnMainPlayerMove(bool _move)
    {
        if (_move)
        {
            GameCenter.uIMng.HideGUI(GUIType.NPCDIALOGUE);
        }
    }

    public NPCInfo StateNpcFuction
    {
        set
        {
            NPCInfo _transport = value;
            // A target whose Function is 22 is not passed to npcWnd; any other target becomes
            // npcWnd's target and npcWnd is opened.
            if (_transport.Function == 22)
            {
            }
            else
            {
                npcWnd.CurTarget = _transport;
                npcWnd.OpenUI();
            }
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        
    }
    private void OnEnable()
    {
        NPC npc = GameCenter.curMainPlayer.CurTarget as NPC;
        if (npc != null)
        {
            npcWnd.CloseUI();
            StateNpcFuction = GameCenter.sceneMng.GetNPCInfo(npc.id);

            // Focusing runs only if at least one of the three focus values is nonzero.
            if (npc.FocusX != 0 || npc.FocusY != 0 || npc.FocusDistance != 0)
            {
                GameCenter.cameraMng.FocusOn(npc, npc.FocusX, npc.FocusY, npc.FocusDistance, 0.5f);
            }
        }
    }

    private void OnDisable()
    {
        GameCenter.cameraMng.FocusOn(GameCenter.curMainPlayer, 0.5f);
    }
}
