using UnityEngine;

/// <summary>
/// An object of the scene that moves: it walks its paths through its ActorMoveFSM.
/// </summary>
public class Actor : InteractiveObject
{
    [System.NonSerialized]
    public ActorMoveFSM moveFSM;

    /// <summary>
    /// The actor starts (true) or stops (false) walking.
    /// </summary>
    public System.Action<bool> OnMoveStart;

    public bool isDead = false;

    public ActorMoveFSM GetMoveFSM()
    {
        return moveFSM;
    }

    public bool IsMoving
    {
        get { return moveFSM != null && moveFSM.IsMoving; }
    }

    public void StopMovingTo()
    {
        if (moveFSM != null)
        {
            moveFSM.StopMoving();
        }
    }

    protected void MoveStarted()
    {
        if (OnMoveStart != null)
        {
            OnMoveStart(true);
        }
    }

    protected void MoveEnded()
    {
        if (OnMoveStart != null)
        {
            OnMoveStart(false);
        }
    }
}
