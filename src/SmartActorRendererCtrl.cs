using UnityEngine;

/// <summary>
/// On an actor's model: the layer it is drawn in, and the info and effects of the actor it shows.
/// </summary>
public class SmartActorRendererCtrl : MonoBehaviour
{
    protected int originalLayer = 0;
    protected ActorInfo actorInfo;
    protected FXCtrl fxCtrl;

    /// <summary>
    /// The layer the model goes back to with ResetLayer.
    /// </summary>
    public void ResetOriginalLayer(int _layer)
    {
        originalLayer = _layer;
    }

    /// <summary>
    /// Puts the model and all its children back in the original layer.
    /// </summary>
    public void ResetLayer()
    {
        gameObject.SetMaskLayer(originalLayer);
    }

    public void Init(ActorInfo _info, FXCtrl _fxCtrl)
    {
        actorInfo = _info;
        fxCtrl = _fxCtrl;
    }
}
