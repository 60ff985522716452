using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// Dispatch of received messages by id. Managers register `void H(Pt)` handlers per id; Update (on
/// the main thread) decodes each message that arrived into the message class of its id, made with
/// that class's createNew, and calls the id's handlers with it.
/// </summary>
public static class MsgHander
{
    static readonly Dictionary<int, List<Action<Pt>>> handlers = new Dictionary<int, List<Action<Pt>>>();
    static readonly ConcurrentQueue<KeyValuePair<uint, byte[]>> received = new ConcurrentQueue<KeyValuePair<uint, byte[]>>();
    static Dictionary<uint, Pt> msgTable = null;

    /// <summary>
    /// Adds a handler for the id; a handler registered twice is called twice.
    /// </summary>
    public static void Regist(int _id, Action<Pt> _handler)
    {
        List<Action<Pt>> list;
        if (!handlers.TryGetValue(_id, out list))
        {
            list = new List<Action<Pt>>();
            handlers[_id] = list;
        }
        list.Add(_handler);
    }

    /// <summary>
    /// Removes one registration of the handler for the id.
    /// </summary>
    public static void UnRegist(int _id, Action<Pt> _handler)
    {
        List<Action<Pt>> list;
        if (handlers.TryGetValue(_id, out list))
        {
            list.Remove(_handler);
        }
    }

    /// <summary>
    /// Queues a received message body (called from the socket's thread).
    /// </summary>
    public static void Receive(uint _id, byte[] _body)
    {
        received.Enqueue(new KeyValuePair<uint, byte[]>(_id, _body));
    }

    /// <summary>
    /// Drops what was received and not yet dispatched (the connection it came from is closed).
    /// </summary>
    public static void ClearReceived()
    {
        KeyValuePair<uint, byte[]> item;
        while (received.TryDequeue(out item))
        {
        }
    }

    /// <summary>
    /// Dispatches every message received so far, in order of arrival.
    /// </summary>
    public static void Update()
    {
        KeyValuePair<uint, byte[]> item;
        while (received.TryDequeue(out item))
        {
            Dispatch(item.Key, item.Value);
        }
    }

    static void Dispatch(uint _id, byte[] _body)
    {
        List<Action<Pt>> list;
        if (!handlers.TryGetValue((int)_id, out list) || list.Count == 0)
        {
            Debug.Log("MsgHander: no handler for message " + _id.ToString("X4") + ", dropped");
            return;
        }
        Pt pt = NewMessage(_id);
        if (pt == null)
        {
            Debug.LogWarning("MsgHander: no message class for id " + _id.ToString("X4") + ", dropped");
            return;
        }
        try
        {
            pt.fromBinary(_body);
        }
        catch (Exception e)
        {
            Debug.LogError("MsgHander: message " + _id.ToString("X4") + " (" + pt.GetType().Name + ") does not decode: " + e.Message);
            return;
        }
        // A handler may register or remove handlers of this id while it runs.
        Action<Pt>[] current = list.ToArray();
        for (int i = 0; i < current.Length; i++)
        {
            current[i](pt);
        }
    }

    /// <summary>
    /// A new empty message of the class of that id, or null when no class has it.
    /// </summary>
    public static Pt NewMessage(uint _id)
    {
        Pt proto;
        return MsgTable.TryGetValue(_id, out proto) ? proto.createNew() : null;
    }

    /// <summary>
    /// The id -> message table: one instance of every message class of the program, by its Id.
    /// </summary>
    static Dictionary<uint, Pt> MsgTable
    {
        get
        {
            if (msgTable == null)
            {
                Dictionary<uint, Pt> table = new Dictionary<uint, Pt>();
                foreach (Type type in typeof(Pt).Assembly.GetTypes())
                {
                    if (type.IsAbstract || !type.IsSubclassOf(typeof(Pt)) || type.GetConstructor(Type.EmptyTypes) == null)
                    {
                        continue;
                    }
                    Pt pt = (Pt)Activator.CreateInstance(type);
                    if (table.ContainsKey(pt.Id))
                    {
                        Debug.LogError("MsgHander: " + type.Name + " and " + table[pt.Id].GetType().Name + " share the id " + pt.Id.ToString("X4"));
                        continue;
                    }
                    table[pt.Id] = pt;
                }
                msgTable = table;
            }
            return msgTable;
        }
    }
}
