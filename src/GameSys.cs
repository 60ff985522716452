using UnityEngine;

/// <summary>
/// The game's log calls.
/// </summary>
public static class GameSys
{
    public static void LogError(string _msg)
    {
        Debug.LogError(_msg);
    }
}
