/// <summary>
/// A teleport point of the scene: the main player reaching it flies to the other end.
/// </summary>
public class FlyPoint : InteractiveObject
{
    protected FlyPointRef refData;

    public FlyPointRef RefData
    {
        get { return refData; }
    }

    /// <summary>
    /// The main player is on the point: it stops and asks the server to fly (once, until the
    /// server moves it).
    /// </summary>
    public static void OnMainPlayerTriggerFlyPoint(MainPlayer _player, FlyPoint _point)
    {
        if (_player == null || _point == null || _point.refData == null || _player.actorInfo.IsWaitingFly)
        {
            return;
        }
        _player.StopMovingTo();
        GameCenter.mainPlayerMng.C2S_Fly(_point.refData.id);
    }
}
