/// <summary>
/// One of the main player's heroes following it in the scene.
/// </summary>
public class MainEntourage : SmartActor
{
    /// <summary>
    /// Back to normal: whatever the hero was doing (moving to a target) stops.
    /// </summary>
    public void GoNormal()
    {
        StopMovingTo();
    }
}
