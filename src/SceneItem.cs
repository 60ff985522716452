/// <summary>
/// An object placed in the scene (a chest, a gate, a plant to collect); what touching it does.
/// </summary>
public class SceneItem : InteractiveObject
{
    public TouchType touchType = TouchType.NONE;

    public TouchType IsTouchType
    {
        get { return touchType; }
    }
}
