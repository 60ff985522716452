/// <summary>
/// A monster of the scene: its hit points as the server reports them.
/// </summary>
public class MonsterInfo : ActorInfo
{
    public MonsterInfo(ActorData _data)
    {
        od = _data;
    }
}
