/// <summary>
/// Base of the info classes: holds the server data (od) and tells listeners when a base value
/// changes (tag, new value, whether an ability caused it).
/// </summary>
public class ActorInfo
{
    protected ActorData od;

    public System.Action<ActorBaseTag, int, bool> OnBaseUpdate;

    public ulong ServerInstanceID
    {
        get { return od == null ? 0 : od.serverInstanceID; }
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

    public int GetPropertyValue(ActorPropertyTag _tag)
    {
        int value;
        return od != null && od.propertyValueDic.TryGetValue(_tag, out value) ? value : 0;
    }
}
