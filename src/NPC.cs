using UnityEngine;

/// <summary>
/// An NPC of the scene. Clicking it makes it the player's target and shows its bubble.
/// </summary>
public class NPC : SmartActor
{
    /// <summary>
    /// Where the camera looks while the NPC's dialogue is open (set on the prefab); all zero keeps
    /// the camera as it is.
    /// </summary>
    public float FocusX;
    public float FocusY;
    public float FocusDistance;

    protected GameObject bubble;

    /// <summary>
    /// The player clicked the NPC.
    /// </summary>
    public void BeClick()
    {
        if (GameCenter.curMainPlayer != null)
        {
            GameCenter.curMainPlayer.CurTarget = this;
        }
        if (bubble == null)
        {
            bubble = new GameObject("Bubble");
            bubble.transform.parent = transform;
            bubble.transform.localPosition = Vector3.zero;
        }
        bubble.SetActive(true);
    }

    public void CancelBubble()
    {
        if (bubble != null)
        {
            bubble.SetActive(false);
        }
    }
}
