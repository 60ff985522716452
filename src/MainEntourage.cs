/// <summary>
/// One of the main player's heroes following it in the scene.
/// </summary>
public class MainEntourage : SmartActor
{
    /// <summary>
    /// Fighting beside the player (its auto fight), or only following it.
    /// </summary>
    protected bool isFighting = false;

    /// <summary>
    /// Back to normal: whatever the hero was doing (moving to a target) stops, and it only follows.
    /// </summary>
    public void GoNormal()
    {
        isFighting = false;
        StopMovingTo();
    }

    /// <summary>
    /// Fights beside the player again (after a countdown that held it).
    /// </summary>
    public void GoFight()
    {
        isFighting = true;
    }
}
