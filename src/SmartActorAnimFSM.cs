using UnityEngine;
using fsm;

/// <summary>
/// The animations of an actor of the scene: in combat the combat idle and move are used (a combat
/// name left null falls back to the normal one), and a random idle plays now and then.
/// </summary>
public class SmartActorAnimFSM : ActorAnimFSM
{
    /// <summary>
    /// How many times the actor comes back to idle before a random idle plays; 0 never plays one.
    /// </summary>
    public int randomLimit = 0;
    public FXCtrl fxCtrlRef;
    public ActorMoveFSM moveFSMRef;

    protected string combatIdleName;
    protected string combatMoveName;
    protected string[] randIdleNames = new string[0];
    protected bool inCombat = false;
    protected float moveSpeed = 1f;
    protected int idleCount = 0;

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

    /// <summary>
    /// Starts walking or standing as the actor does now.
    /// </summary>
    public void StartStateMachine()
    {
        StartStateMachine(moveFSMRef != null && moveFSMRef.IsMoving ? EventType.Move : EventType.Idle);
    }

    protected override void EnterIdleState(State _from, State _to, fsm.Event _event)
    {
        idleCount++;
        if (randomLimit > 0 && idleCount > randomLimit && randIdleNames.Length > 0)
        {
            idleCount = 0;
            curAnimName = randIdleNames[Random.Range(0, randIdleNames.Length)];
            return;
        }
        base.EnterIdleState(_from, _to, _event);
    }

    protected override string CurIdleName
    {
        get { return inCombat && combatIdleName != null ? combatIdleName : idleName; }
    }

    protected override string CurMoveName
    {
        get { return inCombat && combatMoveName != null ? combatMoveName : moveName; }
    }
}
