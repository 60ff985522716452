/// <summary>
/// Whether the main player's input (skills, clicks on the scene) is taken now.
/// </summary>
public class PlayerInputListener
{
    protected MainPlayer player;

    public PlayerInputListener(MainPlayer _player)
    {
        player = _player;
    }

    /// <summary>
    /// True when the player may act: it is alive and not flying between points.
    /// </summary>
    public bool CheckLock()
    {
        if (player == null || player.actorInfo == null || !player.actorInfo.IsAlive)
        {
            return false;
        }
        return GameCenter.mainPlayerMng == null || !GameCenter.mainPlayerMng.IsFlying;
    }
}
