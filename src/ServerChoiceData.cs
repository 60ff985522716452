/// <summary>
/// One game server of the user centre's lists.
/// </summary>
public class ServerChoiceData
{
    public int serverID;
    public string serverName = string.Empty;
    public SeverStatusType serverStatus;
    public string serverIP = string.Empty;
    public string serverPort = string.Empty;

    public ServerChoiceData()
    {
    }

    /// <summary>
    /// Stores the values as given; the parameterless constructor instead leaves the name, address
    /// and port empty, the id 0 and the status at its enum default.
    /// </summary>
    public ServerChoiceData(int _id, string _name, SeverStatusType _status, string _ip, string _port)
    {
        serverID = _id;
        serverName = _name;
        serverStatus = _status;
        serverIP = _ip;
        serverPort = _port;
    }
}
