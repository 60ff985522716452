// Stand-in for the Bugly crash reporter (BuglyAgent). Nothing is sent anywhere: once its handler is
// enabled, exceptions nobody caught are written to the console.
using System;
using UnityEngine;

public static class BuglyAgent
{
    static bool debugMode;
    static string appId;
    static bool handlerOn;

    public static void ConfigDebugMode(bool enable)
    {
        debugMode = enable;
    }

    public static void InitWithAppId(string id)
    {
        appId = id;
        if (debugMode)
        {
            Debug.Log("[Bugly] initialised");
        }
    }

    public static void EnableExceptionHandler()
    {
        if (handlerOn)
        {
            return;
        }
        handlerOn = true;
        AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
        {
            Debug.LogError("[Bugly] " + (appId == null ? "(no app id) " : string.Empty) + e.ExceptionObject);
        };
    }
}
