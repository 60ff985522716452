using UnityEngine;
using fsm;

/// <summary>
/// On an actor's model: which animation it plays (idle, move, death), as a small state machine;
/// the previews start it in the state they show.
/// </summary>
public class ActorAnimFSM : MonoBehaviour
{
    public enum EventType
    {
        Idle = 1,
        Move = 2,
        Dead = 3,
    }

    protected string idleName;
    protected string moveName;
    protected string curAnimName;

    protected StateMachine stateMachine;
    protected State idle;
    protected State move;
    protected State dead;

    /// <summary>
    /// The animation playing now.
    /// </summary>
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
    /// Starts in the given state (idle when not given).
    /// </summary>
    public void StartStateMachine(EventType _start = EventType.Idle)
    {
        stateMachine = new StateMachine();
        idle = new State("idle", stateMachine);
        idle.onEnter += EnterIdleState;
        move = new State("move", stateMachine);
        move.onEnter += EnterMoveState;
        dead = new State("dead", stateMachine);

        idle.Add<EventTransition>(move, (int)EventType.Move);
        idle.Add<EventTransition>(dead, (int)EventType.Dead);
        move.Add<EventTransition>(idle, (int)EventType.Idle);
        move.Add<EventTransition>(dead, (int)EventType.Dead);
        dead.Add<EventTransition>(idle, (int)EventType.Idle);

        stateMachine.initState = _start == EventType.Move ? move : (_start == EventType.Dead ? dead : idle);
        stateMachine.Start();
    }

    public void Idle()
    {
        if (stateMachine != null)
        {
            stateMachine.Send((int)EventType.Idle);
        }
    }

    public void Move()
    {
        if (stateMachine != null)
        {
            stateMachine.Send((int)EventType.Move);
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
            stateMachine.Send((int)EventType.Dead);
        }
    }

    protected virtual void EnterIdleState(State _from, State _to, fsm.Event _event)
    {
        curAnimName = CurIdleName;
    }

    protected void EnterMoveState(State _from, State _to, fsm.Event _event)
    {
        curAnimName = CurMoveName;
    }

    protected virtual string CurIdleName
    {
        get { return idleName; }
    }

    protected virtual string CurMoveName
    {
        get { return moveName; }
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
