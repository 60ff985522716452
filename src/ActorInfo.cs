/// <summary>
/// Base of the info classes: holds the server data (od) and tells listeners when a base value
/// changes (tag, new value, whether an ability caused it).
/// </summary>
public class ActorInfo
{
    protected ActorData od;
    protected bool isAlive = true;
    /// <summary>
    /// The equipment its model shows, by slot.
    /// </summary>
    protected System.Collections.Generic.Dictionary<EquipSlot, EquipmentInfo> curShowDictionary = new System.Collections.Generic.Dictionary<EquipSlot, EquipmentInfo>();

    public System.Action<ActorBaseTag, int, bool> OnBaseUpdate;

    public ulong ServerInstanceID
    {
        get { return od == null ? 0 : od.serverInstanceID; }
    }

    /// <summary>
    /// The class (players), or the config id of a hero or pet.
    /// </summary>
    public int Prof
    {
        get { return od.prof; }
    }

    /// <summary>
    /// A base value; 0 when the server has not sent it.
    /// </summary>
    public ulong GetBaseValue(ActorBaseTag _tag)
    {
        ulong value;
        return od != null && od.baseValueDic.TryGetValue(_tag, out value) ? value : 0;
    }

    /// <summary>
    /// Sets a base value and raises OnBaseUpdate when it changed.
    /// </summary>
    public void UpdateBaseValue(ActorBaseTag _tag, ulong _value, bool _fromAbility = false)
    {
        ulong old;
        bool had = od.baseValueDic.TryGetValue(_tag, out old);
        od.baseValueDic[_tag] = _value;
        if ((!had || old != _value) && OnBaseUpdate != null)
        {
            OnBaseUpdate(_tag, (int)_value, _fromAbility);
        }
    }

    public int CurHP
    {
        get { return (int)GetBaseValue(ActorBaseTag.CurHP); }
    }

    public int MaxHP
    {
        get { return GetPropertyValue(ActorPropertyTag.HPLIMIT); }
    }

    /// <summary>
    /// Alive while it has hit points (or when the server sent no hit points at all), unless it was
    /// put out of play.
    /// </summary>
    public bool IsAlive
    {
        get { return isAlive && (CurHP > 0 || MaxHP == 0); }
        set { isAlive = value; }
    }

    public string CurHPText
    {
        get { return CurHP.ToString(); }
    }

    public string MaxHPText
    {
        get { return MaxHP.ToString(); }
    }

    /// <summary>
    /// Every property value the server sent, by tag.
    /// </summary>
    public System.Collections.Generic.Dictionary<ActorPropertyTag, int> PropertyValueDic
    {
        get { return od.propertyValueDic; }
    }

    /// <summary>
    /// The move speed the walk animation is made for (it plays faster or slower around it).
    /// </summary>
    public virtual float AnimationMoveSpeedBase
    {
        get { return 5f; }
    }

    public int GetPropertyValue(ActorPropertyTag _tag)
    {
        int value;
        return od != null && od.propertyValueDic.TryGetValue(_tag, out value) ? value : 0;
    }
}
