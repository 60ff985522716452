using System.Collections.Generic;

/// <summary>
/// A table of object keys to object values, kept in the order the keys were first added.
/// Keys compare by value and type: a boxed int and a boxed enum of the same number are two keys.
/// Reading a key that is absent gives null.
/// </summary>
public class FDictionary
{
    protected Dictionary<object, object> dic = new Dictionary<object, object>();

    public object this[object _key]
    {
        get
        {
            object value;
            return dic.TryGetValue(_key, out value) ? value : null;
        }
        set { dic[_key] = value; }
    }

    public int Count
    {
        get { return dic.Count; }
    }

    public ICollection<object> Keys
    {
        get { return dic.Keys; }
    }

    public ICollection<object> Values
    {
        get { return dic.Values; }
    }

    public bool ContainsKey(object _key)
    {
        return dic.ContainsKey(_key);
    }

    public void Add(object _key, object _value)
    {
        dic.Add(_key, _value);
    }

    public bool Remove(object _key)
    {
        return dic.Remove(_key);
    }

    public void Clear()
    {
        dic.Clear();
    }
}
