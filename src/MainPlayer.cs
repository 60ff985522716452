using UnityEngine;

/// <summary>
/// The player's own character in the scene.
/// </summary>
public class MainPlayer : PlayerBase
{
    public enum AttackType
    {
        NORMAL = 0,
        AUTOFIGHT = 1,
    }

    public enum EventType
    {
        NORMAL = 1001,
        AUTOFIGHT = 1002,
        ALONGDARK = 1003,
    }

    public new MainPlayerInfo actorInfo
    {
        get { return base.actorInfo as MainPlayerInfo; }
        set { base.actorInfo = value; }
    }

    [System.NonSerialized]
    public CommandMng commandMng;
    [System.NonSerialized]
    public PlayerInputListener inputListener;
    [System.NonSerialized]
    public AbilityMng abilityMng;

    protected bool isSilent = false;

    /// <summary>
    /// The ability asked of the server last, until its command is cancelled.
    /// </summary>
    [System.NonSerialized]
    public AbilityInstance curTryUseAbility;

    protected InteractiveObject curTarget;
    protected AttackType attakType = AttackType.NORMAL;
    protected EventType curFSMState = EventType.NORMAL;

    public System.Action OnTargetChange;

    public static MainPlayer CreateDummy(MainPlayerInfo _info)
    {
        GameObject newObj = new GameObject("MainPlayer[" + _info.ServerInstanceID + "]");
        newObj.tag = "Player";
        GameObject.DontDestroyOnLoad(newObj);
        MainPlayer player = newObj.AddComponent<MainPlayer>();
        player.actorInfo = _info;
        player.id = _info.ServerInstanceID;
        player.typeID = ObjectType.Player;
        player.moveFSM = newObj.AddComponent<ActorMoveFSM>();
        player.moveFSM.OnMoveStart += player.MoveStarted;
        player.moveFSM.OnMoveEnd += player.MoveEnded;
        player.abilityMng = GameCenter.abilityMng;
        player.headTextCtrl = newObj.AddComponent<HeadTextCtrl>();
        return player;
    }

    protected new void Awake()
    {
        base.Awake();
        commandMng = new CommandMng(this);
        inputListener = new PlayerInputListener(this);
    }

    protected void Update()
    {
        commandMng.Tick();
    }

    public int Prof
    {
        get { return actorInfo.Prof; }
    }

    public int Camp
    {
        get { return actorInfo.Camp; }
    }

    public InteractiveObject CurTarget
    {
        get { return curTarget; }
        set
        {
            if (curTarget != value)
            {
                curTarget = value;
                if (OnTargetChange != null)
                {
                    OnTargetChange();
                }
            }
        }
    }

    public int curHp
    {
        get { return actorInfo.CurHP; }
    }

    public int MaxHp
    {
        get { return actorInfo.MaxHP; }
    }

    /// <summary>
    /// Silenced (by a buff): no skill can be used.
    /// </summary>
    public bool IsSilent
    {
        get { return isSilent; }
        set { isSilent = value; }
    }

    public AttackType AttakType
    {
        get { return attakType; }
        set { attakType = value; }
    }

    public EventType CurFSMState
    {
        get { return curFSMState; }
    }

    public void GoAutoFight()
    {
        attakType = AttackType.AUTOFIGHT;
        curFSMState = EventType.AUTOFIGHT;
    }

    public void GoNormal()
    {
        attakType = AttackType.NORMAL;
        curFSMState = EventType.NORMAL;
    }

    public void StopMovingTowards()
    {
        StopMovingTo();
    }

    public void StopForCheckMsg()
    {
        StopMovingTo();
    }

    /// <summary>
    /// Asks the server to cast the ability on the current target.
    /// </summary>
    public override void UseAbility(AbilityInstance _ability)
    {
        base.UseAbility(_ability);
        curTryUseAbility = _ability;
        abilityMng.C2S_UseAbility(_ability.AbilityID, curTarget == null ? 0 : curTarget.id);
    }

    /// <summary>
    /// Drops the queued commands (the running one is cancelled).
    /// </summary>
    public void CancelCommands()
    {
        commandMng.CancelCommands();
    }

    /// <summary>
    /// Walks the path, stopping _stopDistance short of its end; unless _silent, the server is told.
    /// </summary>
    public void MoveTo(Vector3[] _path, float _stopDistance, bool _silent)
    {
        if (_path == null || _path.Length == 0)
        {
            return;
        }
        Vector3[] path = (Vector3[])_path.Clone();
        if (_stopDistance > 0f)
        {
            Vector3 from = path.Length > 1 ? path[path.Length - 2] : transform.position;
            Vector3 leg = path[path.Length - 1] - from;
            path[path.Length - 1] = from + leg * Mathf.Max(0f, 1f - _stopDistance / Mathf.Max(leg.magnitude, 0.0001f));
        }
        moveFSM.MoveTo(path);
        if (!_silent)
        {
            GameCenter.mainPlayerMng.C2S_Move(ObjectType.Player, id, transform.position, path, true);
            GameCenter.mainPlayerMng.C2S_TickMove();
        }
    }

    /// <summary>
    /// The player agreed to go back to the escorted cart: it follows the cart again and walks to it;
    /// the cart's distance is judged again once the walk is over.
    /// </summary>
    public void GoAlongDartDelay(Vector3 _dartPos)
    {
        curFSMState = EventType.ALONGDARK;
        MoveTo(GameStageUtility.StartPath(transform.position, _dartPos, 24f), 0f, false);
        StartCoroutine(WaitArriveDart());
    }

    protected System.Collections.IEnumerator WaitArriveDart()
    {
        while (IsMoving)
        {
            yield return null;
        }
        GameCenter.dartMng.SetIsJugeing();
    }
}
