using System;

/// <summary>
/// The text of a server message row.
/// </summary>
[Serializable]
public class MsgRefData
{
    public string messStr = string.Empty;
}
