using System.Diagnostics;

/// <summary>
/// State of the game connection, read by GameCenter every frame.
/// </summary>
public static class NetCenter
{
    static volatile bool connected = false;
    static readonly Stopwatch clock = Stopwatch.StartNew();
    static long lastSendTicks = 0;
    static long lastReceiveTicks = 0;

    /// <summary>
    /// True while the socket to the server is up.
    /// </summary>
    public static bool Connected
    {
        get { return connected; }
    }

    /// <summary>
    /// Seconds the client has been waiting for the server: the time since the last message sent,
    /// if nothing has arrived since; 0 when the server has answered (or nothing was sent).
    /// </summary>
    public static float LastConnectedPing
    {
        get
        {
            long sent = System.Threading.Interlocked.Read(ref lastSendTicks);
            long received = System.Threading.Interlocked.Read(ref lastReceiveTicks);
            if (!connected || sent == 0 || received >= sent) return 0f;
            return (float)(clock.ElapsedTicks - sent) / Stopwatch.Frequency;
        }
    }

    public static void SetConnected(bool _connected)
    {
        connected = _connected;
        System.Threading.Interlocked.Exchange(ref lastSendTicks, 0);
        System.Threading.Interlocked.Exchange(ref lastReceiveTicks, 0);
    }

    public static void MarkSend()
    {
        System.Threading.Interlocked.Exchange(ref lastSendTicks, clock.ElapsedTicks);
    }

    public static void MarkReceive()
    {
        System.Threading.Interlocked.Exchange(ref lastReceiveTicks, clock.ElapsedTicks);
    }
}
