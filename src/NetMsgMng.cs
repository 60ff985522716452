using UnityEngine;
using st.net.NetBase;

/// <summary>
/// The game connection. One socket at a time: ConectServer (called by LoginMng) dials the queue
/// server or the game server and replaces any earlier connection. Messages go out framed as
/// MySocketNet lays out: message id (uint) and body length (uint), little-endian, then the body.
/// What arrives is queued for MsgHander.Update on the main thread.
/// </summary>
public class NetMsgMng
{
    /// <summary>
    /// Serialize ids taken by CreateNewUnLockSerializeID carry this bit, so they never meet the ids
    /// that key an input lock (MsgLoackingMng).
    /// </summary>
    const uint UnLockSerializeFlag = 0x80000000;

    static MySocketNet socket = null;
    static readonly object serializeLock = new object();
    static uint serializeID = 0;
    static uint unLockSerializeID = 0;

    protected string ip;
    protected int port;

    /// <summary>
    /// Keeps the default address; nothing is dialled until ConectServer.
    /// </summary>
    public static NetMsgMng CreateNew(string _ip, int _port)
    {
        NetMsgMng mng = new NetMsgMng();
        mng.ip = _ip;
        mng.port = _port;
        return mng;
    }

    /// <summary>
    /// Closes the current connection and dials ip:port in the background; NetCenter.Connected turns
    /// true once the connection is up.
    /// </summary>
    public static void ConectServer(string _ip, int _port)
    {
        ConectClose();
        MySocketNet net = new MySocketNet();
        net.onReceive += OnReceive;
        net.onConnectStateChange += (bool _connected) =>
        {
            // A replaced socket's late close must not mark the new one down.
            if (socket == net) NetCenter.SetConnected(_connected);
        };
        socket = net;
        net.Connect(_ip, _port);
    }

    static void OnReceive(uint _id, byte[] _body)
    {
        NetCenter.MarkReceive();
        MsgHander.Receive(_id, _body);
    }

    public static void SendMsg(Pt _pt)
    {
        MySocketNet net = socket;
        if (net == null || !net.Send(_pt))
        {
            Debug.LogWarning("NetMsgMng: not connected, message " + _pt.Id.ToString("X4") + " not sent");
            return;
        }
        NetCenter.MarkSend();
    }

    public static void SendMsg<T>(T _pt) where T : Pt
    {
        SendMsg((Pt)_pt);
    }

    public static void ConectClose()
    {
        MySocketNet net = socket;
        socket = null;
        if (net != null)
        {
            net.Close();
        }
        NetCenter.SetConnected(false);
        MsgHander.ClearReceived();
    }

    /// <summary>
    /// A new serialize id (1, 2, ...) for a request that takes an input lock.
    /// </summary>
    public static uint CreateNewSerializeID()
    {
        lock (serializeLock)
        {
            serializeID = serializeID % (UnLockSerializeFlag - 1) + 1;
            return serializeID;
        }
    }

    /// <summary>
    /// A new serialize id for a request that takes no lock (the move messages).
    /// </summary>
    public static uint CreateNewUnLockSerializeID()
    {
        lock (serializeLock)
        {
            unLockSerializeID = unLockSerializeID % (UnLockSerializeFlag - 1) + 1;
            return UnLockSerializeFlag | unLockSerializeID;
        }
    }
}
