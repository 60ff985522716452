using UnityEngine;

/// <summary>
/// Anything the stage holds in the scene: its server id, its kind and the sector it stands in.
/// </summary>
public class InteractiveObject : MonoBehaviour
{
    public ulong id;
    public ObjectType typeID = ObjectType.Unknown;

    [System.NonSerialized]
    public GameStage.Sector curSector;

    /// <summary>
    /// Sound played when the player reaches the object to use it (set on the prefab); none when empty.
    /// </summary>
    public string interactionSound;

    /// <summary>
    /// Set while the object has no model yet (it is still loading).
    /// </summary>
    protected bool isDummy_ = false;

    public bool isDummy
    {
        get { return isDummy_; }
    }

    public void InteractionSound()
    {
        if (!string.IsNullOrEmpty(interactionSound) && GameCenter.soundMng != null)
        {
            GameCenter.soundMng.PlaySound(interactionSound, 1f);
        }
    }
}
