using System;
using UnityEngine;

/// <summary>
/// Base of GameCenter: owns the start state machine and the addresses of the user centre.
/// </summary>
public class Game : MonoBehaviour
{
    /// <summary>
    /// Query-string field naming this game to the user centre ("GameID=n"), and the salt of its MD5 signs.
    /// </summary>
    public static string GameID = "GameID=" + Setting("GAME_ID", "1");
    public static string GameKey = Setting("GAME_KEY", "gamekey");

    /// <summary>
    /// host:port of the user centre (HTTPS) and of the report/picture server (HTTP). Both come from
    /// the environment (the host may set them from its arguments) and default to this machine.
    /// </summary>
    public static string USER_CENTER_ADDRESS = Setting("GAME_USER_CENTER", "127.0.0.1:9443");
    public static string USER_REPORT_ADDRESS = Setting("GAME_USER_REPORT", "127.0.0.1:9443");

    public bool isPlatform = false;
    public bool isDevelopmentPattern = false;
    public bool isInsideTest = false;

    protected fsm.StateMachine stateMachine;

    protected static string Setting(string _name, string _default)
    {
        string value = Environment.GetEnvironmentVariable(_name);
        return string.IsNullOrEmpty(value) ? _default : value;
    }

    protected virtual void Awake()
    {
        stateMachine = new fsm.StateMachine();
        InitStateMachine();
    }

    protected virtual void InitStateMachine()
    {
    }

    protected void Update()
    {
        stateMachine.Update();
    }
}
