using UnityEngine;

/// <summary>
/// The effects attached to an actor: its ground shadow.
/// </summary>
public class FXCtrl : MonoBehaviour
{
    protected GameObject shadow;

    /// <summary>
    /// Shows (made on first use) or hides the shadow under the actor.
    /// </summary>
    public void DoShadowEffect(bool _show)
    {
        if (shadow == null)
        {
            if (!_show)
            {
                return;
            }
            shadow = new GameObject("Shadow");
            shadow.transform.parent = transform;
            shadow.transform.localPosition = Vector3.zero;
        }
        shadow.SetActive(_show);
    }
}
