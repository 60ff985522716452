using UnityEngine;
using fsm;

/// <summary>
/// On an actor's model: which animation it plays (idle, move, a random idle now and then, death),
/// as a small state machine driven by the actor's moves. In combat the combat idle and move are
/// used; a combat name left null falls back to the normal one.
/// </summary>
public class SmartActorAnimFSM : MonoBehaviour
{
    public enum EventType
    {
        IDLE = 1,
        MOVE = 2,
        DEAD = 3,
    }

    /// <summary>
    /// How many times the actor comes back to idle before a random idle plays; 0 never plays one.
    /// </summary>
    public int randomLimit = 0;
    public FXCtrl fxCtrlRef;
    public ActorMoveFSM moveFSMRef;

    protected string idleName;
    protected string moveName;
    protected string combatIdleName;
    protected string combatMoveName;
    protected string[] randIdleNames = new string[0];
    protected bool inCombat = false;
    protected float moveSpeed = 1f;
    protected int idleCount = 0;
    protected string curAnimName;

    protected StateMachine stateMachine;
    protected State idle;
    protected State move;
    protected State dead;

    public string CurAnimName
    {
        get { return curAnimName; }
    }

    public void SetupIdleAndMoveAnimationName(string _idle, string _move)
    {
        idleName = _idle;
        moveName = _move;
        Replay();
    }

    /// <summary>
    /// _playNow switches the running animation to the new names at once.
    /// </summary>
    public void SetupCombatAnimationName(string _idle, string _move, bool _playNow)
    {
        combatIdleName = _idle;
        combatMoveName = _move;
        if (_playNow)
        {
            Replay();
        }
    }

    /// <summary>
    /// The random idles, as names separated by commas, plus an extra one (may be null).
    /// </summary>
    public void SetRandIdleAnimationName(string _names, string _extra, bool _playNow)
    {
        System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
        if (!string.IsNullOrEmpty(_names))
        {
            foreach (string name in _names.Split(','))
            {
                if (name.Trim().Length > 0)
                {
                    list.Add(name.Trim());
                }
            }
        }
        if (!string.IsNullOrEmpty(_extra))
        {
            list.Add(_extra);
        }
        randIdleNames = list.ToArray();
        idleCount = 0;
        if (_playNow)
        {
            Replay();
        }
    }

    /// <summary>
    /// Speed of the move animation.
    /// </summary>
    public void SetMoveSpeed(float _speed)
    {
        moveSpeed = _speed;
    }

    public void SetInCombat(bool _inCombat)
    {
        inCombat = _inCombat;
        Replay();
    }

    public void StartStateMachine()
    {
        stateMachine = new StateMachine();
        idle = new State("idle", stateMachine);
        idle.onEnter += EnterIdleState;
        move = new State("move", stateMachine);
        move.onEnter += EnterMoveState;
        dead = new State("dead", stateMachine);

        idle.Add<EventTransition>(move, (int)EventType.MOVE);
        idle.Add<EventTransition>(dead, (int)EventType.DEAD);
        move.Add<EventTransition>(idle, (int)EventType.IDLE);
        move.Add<EventTransition>(dead, (int)EventType.DEAD);
        dead.Add<EventTransition>(idle, (int)EventType.IDLE);

        stateMachine.initState = moveFSMRef != null && moveFSMRef.IsMoving ? move : idle;
        stateMachine.Start();
    }

    public void Idle()
    {
        if (stateMachine != null)
        {
            stateMachine.Send((int)EventType.IDLE);
        }
    }

    public void Move()
    {
        if (stateMachine != null)
        {
            stateMachine.Send((int)EventType.MOVE);
        }
    }

    /// <summary>
    /// The death animation, or (without _playAnim) its last pose at once.
    /// </summary>
    public void Dead(bool _playAnim)
    {
        curAnimName = _playAnim ? "die" : "dead";
        if (stateMachine != null)
        {
            stateMachine.Send((int)EventType.DEAD);
        }
    }

    protected void EnterIdleState(State _from, State _to, fsm.Event _event)
    {
        idleCount++;
        if (randomLimit > 0 && idleCount > randomLimit && randIdleNames.Length > 0)
        {
            idleCount = 0;
            curAnimName = randIdleNames[Random.Range(0, randIdleNames.Length)];
            return;
        }
        curAnimName = CurIdleName;
    }

    protected void EnterMoveState(State _from, State _to, fsm.Event _event)
    {
        curAnimName = CurMoveName;
    }

    protected string CurIdleName
    {
        get { return inCombat && combatIdleName != null ? combatIdleName : idleName; }
    }

    protected string CurMoveName
    {
        get { return inCombat && combatMoveName != null ? combatMoveName : moveName; }
    }

    /// <summary>
    /// Plays the animation of the current state again, with the names now set.
    /// </summary>
    protected void Replay()
    {
        if (stateMachine == null || stateMachine.CurState == dead)
        {
            return;
        }
        curAnimName = stateMachine.CurState == move ? CurMoveName : CurIdleName;
    }
}
