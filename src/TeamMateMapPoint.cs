/*
 * Map marker for a teammate. Every position update places it at world X and Z scaled by the rates:
 * PosX 10 with xRate 0.5 gives local x 5.
 */
using UnityEngine;

public class TeamMateMapPoint : MonoBehaviour
{
    protected TeamMapInfo target;
    protected UISprite us;
    protected float xRate = Mathf.PI;
    protected float yRate = Mathf.PI;

    public void SetTarget(TeamMapInfo _sm)
    {
        target = _sm;
        target.OnPositionUpdate += OnPositionChange;
    }

    public void SetRate(float _x, float _y)
    {
        xRate = _x;
        yRate = _y;
    }

    void OnDestroy()
    {
        if (target != null)
        {
            target.OnPositionUpdate -= OnPositionChange;
            Object.Destroy(gameObject);
        }
    }

    protected void OnPositionChange()
    {
        // Unity's overloaded null test catches a destroyed marker whose handler is still called.
        if (this == null || target == null || transform == null)
        {
            return;
        }
        transform.localPosition = new Vector3(target.PosX * (xRate), target.PosZ * (yRate), 0);
    }
}
