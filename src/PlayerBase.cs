using UnityEngine;

/// <summary>
/// A player character in the scene, the main player or another one.
/// </summary>
public class PlayerBase : SmartActor
{
    /// <summary>
    /// Turns to look at a point of the ground.
    /// </summary>
    public void FaceTo(Vector3 _pos)
    {
        Vector3 offset = _pos - transform.position;
        if (offset.x == 0f && offset.z == 0f)
        {
            return;
        }
        float dir = (float)System.Math.Atan2(offset.x, offset.z) * Mathf.Rad2Deg;
        transform.localEulerAngles = new Vector3(0, dir, 0);
    }
}
