/// <summary>
/// A monster of the scene: its hit points as the server reports them.
/// </summary>
public class MonsterInfo : ActorInfo
{
    public MonsterInfo(ActorData _data)
    {
        od = _data;
    }

    public int CurHP
    {
        get { return (int)GetBaseValue(ActorBaseTag.CurHP); }
    }

    public int MaxHP
    {
        get { return GetPropertyValue(ActorPropertyTag.HPLIMIT); }
    }

    public string CurHPText
    {
        get { return CurHP.ToString(); }
    }

    public string MaxHPText
    {
        get { return MaxHP.ToString(); }
    }
}
