using UnityEngine;

/// <summary>
/// Walks the actor to destPos; done once it is within maxDistance of it.
/// </summary>
public class Command_MoveTo : ActorCommand
{
    public Vector3 destPos = Vector3.zero;
    public float maxDistance = 0.5f;

    public override bool Exec(Actor _actor)
    {
        if ((_actor.transform.position - destPos).sqrMagnitude <= maxDistance * maxDistance)
        {
            return true;
        }
        ActorMoveFSM moveFSM = _actor.GetMoveFSM();
        if (moveFSM == null)
        {
            return true;
        }
        // Started again whenever the walk stopped short (it was stopped or locked meanwhile).
        if (!moveFSM.IsMoving)
        {
            moveFSM.MoveTo(new Vector3[] { destPos });
        }
        return false;
    }

    public override void OnCancel(Actor _actor)
    {
        _actor.StopMovingTo();
    }
}
