using UnityEngine;

/// <summary>
/// An actor with its own state machine, built on Awake by InitStateMachine and ticked by the
/// subclass; "normal" is the state every smart actor has. Its model (animationRoot) is loaded
/// after the dummy object is made: until then isDummy_ is set.
/// </summary>
public class SmartActor : Actor
{
    protected fsm.StateMachine stateMachine;
    protected fsm.State normal;

    [System.NonSerialized]
    public ActorInfo actorInfo;

    protected bool inited_ = false;
    protected bool isDownloading_ = false;
    protected AssetMng.DownloadID pendingDownload;

    /// <summary>
    /// The loaded model, child of this object.
    /// </summary>
    [System.NonSerialized]
    public Transform animationRoot;
    protected SmartActorRendererCtrl rendererCtrl;
    protected SmartActorAnimFSM adh;
    protected FXCtrl fxCtrl;
    [System.NonSerialized]
    public HeadTextCtrl headTextCtrl;

    protected float curMoveSpeed = 0f;

    /// <summary>
    /// Stunned by a hit: it can do nothing until the server frees it.
    /// </summary>
    [System.NonSerialized]
    public bool isRigidity = false;

    /// <summary>
    /// In a scene where no fight is allowed (the city): normal attacks wait.
    /// </summary>
    public bool IsProtecting
    {
        get { return GameCenter.curGameStage != null && GameCenter.curGameStage.SceneType == SceneType.CITY; }
    }

    /// <summary>
    /// The speed the actor walks at now (its move speed with any slowing applied).
    /// </summary>
    public float CurRealSpeed
    {
        get { return moveFSM == null ? 0f : moveFSM.speed; }
        set
        {
            if (moveFSM != null)
            {
                moveFSM.speed = value;
            }
        }
    }

    protected void Awake()
    {
        stateMachine = new fsm.StateMachine();
        InitStateMachine();
        Regist();
    }

    protected virtual void InitStateMachine()
    {
    }

    /// <summary>
    /// The model is in place: picks up the components put on it and on this object.
    /// </summary>
    protected virtual void Init()
    {
        if (animationRoot != null)
        {
            rendererCtrl = animationRoot.GetComponent<SmartActorRendererCtrl>();
            adh = animationRoot.GetComponent<SmartActorAnimFSM>();
        }
        fxCtrl = GetComponent<FXCtrl>();
        inited_ = true;
    }

    protected virtual void InitAnimation()
    {
    }

    /// <summary>
    /// Hooks the actor's handlers; UnRegist drops them.
    /// </summary>
    protected virtual void Regist()
    {
        if (moveFSM != null)
        {
            moveFSM.OnMoveStart += MoveStarted;
            moveFSM.OnMoveEnd += MoveEnded;
        }
    }

    public virtual void UnRegist()
    {
        if (moveFSM != null)
        {
            moveFSM.OnMoveStart -= MoveStarted;
            moveFSM.OnMoveEnd -= MoveEnded;
        }
        RegistMoveEvent(false);
    }

    /// <summary>
    /// Follows (true) or stops following the moves of moveFSM, added after Awake, to play the walk
    /// and idle animations.
    /// </summary>
    public void RegistMoveEvent(bool _regist)
    {
        if (moveFSM == null)
        {
            return;
        }
        moveFSM.OnMoveStart -= OnMoveAnimStart;
        moveFSM.OnMoveEnd -= OnMoveAnimEnd;
        if (_regist)
        {
            moveFSM.OnMoveStart += OnMoveAnimStart;
            moveFSM.OnMoveEnd += OnMoveAnimEnd;
        }
    }

    protected void OnMoveAnimStart()
    {
        if (adh != null)
        {
            adh.Move();
        }
    }

    protected void OnMoveAnimEnd()
    {
        if (adh != null)
        {
            adh.Idle();
        }
    }

    /// <summary>
    /// Shows or hides the model.
    /// </summary>
    public void Show(bool _show)
    {
        if (animationRoot != null)
        {
            animationRoot.gameObject.SetActive(_show);
        }
    }

    /// <summary>
    /// The actor dies: it stops where it is and plays its death (or, without _playAnim, lies dead
    /// at once, as when it was already dead on arrival).
    /// </summary>
    public virtual void Dead(bool _playAnim)
    {
        isDead = true;
        StopMovingTo();
        if (adh != null)
        {
            adh.Dead(_playAnim);
        }
    }

    /// <summary>
    /// Casts the ability: the actor stops walking to cast it.
    /// </summary>
    public virtual void UseAbility(AbilityInstance _ability)
    {
        StopMovingTo();
    }

    protected void OnDestroy()
    {
        UnRegist();
        if (GameCenter.curGameStage != null)
        {
            GameCenter.curGameStage.RemoveObject(this);
        }
    }
}
