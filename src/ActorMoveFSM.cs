using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves its actor along a path of points at the actor's speed, one point after another.
/// </summary>
public class ActorMoveFSM : MonoBehaviour
{
    public List<Vector3> path;
    /// <summary>
    /// Index of the path point being walked to; -1 when not moving.
    /// </summary>
    public int nextPathPoint = -1;
    public float speed = 5f;

    protected bool isLocked = false;

    public System.Action OnMoveStart;
    public System.Action OnMoveEnd;

    public bool IsMoving
    {
        get { return path != null && nextPathPoint >= 0 && nextPathPoint < path.Count; }
    }

    public void MoveTo(Vector3[] _path)
    {
        if (isLocked || _path == null || _path.Length == 0)
        {
            return;
        }
        path = new List<Vector3>(_path);
        nextPathPoint = 0;
        if (OnMoveStart != null)
        {
            OnMoveStart();
        }
    }

    public void StopMoving()
    {
        bool wasMoving = IsMoving;
        path = null;
        nextPathPoint = -1;
        if (wasMoving && OnMoveEnd != null)
        {
            OnMoveEnd();
        }
    }

    public void FaceTo(float _dir)
    {
        transform.localEulerAngles = new Vector3(0, _dir, 0);
    }

    public void LockMoving()
    {
        StopMoving();
        isLocked = true;
    }

    public void UnLockMoving()
    {
        isLocked = false;
    }

    void Update()
    {
        if (!IsMoving)
        {
            return;
        }
        Vector3 target = path[nextPathPoint];
        Vector3 offset = target - transform.position;
        float step = speed * Time.deltaTime;
        if (offset.magnitude <= step)
        {
            transform.position = target;
            nextPathPoint++;
            if (!IsMoving)
            {
                StopMoving();
            }
        }
        else
        {
            transform.position = transform.position + offset.normalized * step;
        }
        // An object the stage holds moves into the sector under it as it walks.
        InteractiveObject obj = GetComponent<InteractiveObject>();
        if (obj != null && obj.curSector != null && GameCenter.curGameStage != null)
        {
            GameCenter.curGameStage.UpdateSector(obj);
        }
    }
}
