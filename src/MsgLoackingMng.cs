using System.Collections.Generic;

/// <summary>
/// Input lock while the client waits for the server: each wait takes a lock keyed by a serialize
/// id (NetMsgMng.CreateNewSerializeID). While any lock is held the loading panel covers the
/// windows; it is hidden when the last lock is released.
/// </summary>
public class MsgLoackingMng
{
    /// <summary>
    /// Held locks: serialize id -> taken by hand (released only by its owner or CleanSerializeList).
    /// </summary>
    protected Dictionary<int, bool> serializeList = new Dictionary<int, bool>();

    public static MsgLoackingMng CreateNew()
    {
        MsgLoackingMng mng = new MsgLoackingMng();
        GameCenter.OnConnectStateChange += mng.OnConnectStateChange;
        return mng;
    }

    /// <summary>
    /// _lock true takes the lock of the id, false releases it. _manual marks a lock its owner
    /// releases itself; a lock taken without it is also dropped when the connection is lost.
    /// </summary>
    public void UpdateSerializeList(int _id, bool _lock, bool _manual = false)
    {
        if (_lock)
        {
            serializeList[_id] = _manual;
        }
        else
        {
            serializeList.Remove(_id);
        }
        RefreshPanel();
    }

    /// <summary>
    /// Releases every lock.
    /// </summary>
    public void CleanSerializeList()
    {
        serializeList.Clear();
        RefreshPanel();
    }

    /// <summary>
    /// When the connection is lost, drops the locks not taken by hand: their answers will not come.
    /// </summary>
    protected void OnConnectStateChange(bool _isConnect)
    {
        if (_isConnect)
        {
            return;
        }
        List<int> ids = new List<int>();
        foreach (KeyValuePair<int, bool> pair in serializeList)
        {
            if (!pair.Value) ids.Add(pair.Key);
        }
        for (int i = 0; i < ids.Count; i++)
        {
            serializeList.Remove(ids[i]);
        }
        RefreshPanel();
    }

    protected bool panelShown = false;

    protected void RefreshPanel()
    {
        bool locked = serializeList.Count > 0;
        if (locked == panelShown || GameCenter.uIMng == null)
        {
            return;
        }
        panelShown = locked;
        if (locked)
        {
            GameCenter.uIMng.GenGUI(GUIType.PANELLOADING, true);
        }
        else
        {
            GameCenter.uIMng.HideGUI(GUIType.PANELLOADING);
        }
    }
}
