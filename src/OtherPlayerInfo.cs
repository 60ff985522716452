/// <summary>
/// Another player in the scene.
/// </summary>
public class OtherPlayerInfo : PlayerBaseInfo
{
    /// <summary>
    /// The scene item being collected, 0 when none.
    /// </summary>
    public int CollectTargetID;

    public System.Action<int, bool> OnCollectEnd;

    public OtherPlayerInfo(OtherPlayerData _data)
        : base(_data)
    {
    }

    public void EndCollect(int _targetID, bool _succeed)
    {
        CollectTargetID = 0;
        if (OnCollectEnd != null)
        {
            OnCollectEnd(_targetID, _succeed);
        }
    }
}
