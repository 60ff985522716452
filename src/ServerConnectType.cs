/// <summary>
/// Which server the socket is connected to: the queue (login) server or the game server.
/// </summary>
public enum ServerConnectType
{
    QUEUE,
    GAME
}
