/// <summary>
/// An item lying on the ground of the scene.
/// </summary>
public class DropItem : InteractiveObject
{
    [System.NonSerialized]
    public DropItemInfo actorInfo;

    /// <summary>
    /// A currency or point: picking it up needs no room in the bag.
    /// </summary>
    public bool IsReource
    {
        get { return actorInfo != null && actorInfo.IsResource; }
    }
}
