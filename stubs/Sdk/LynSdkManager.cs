// Stand-in for the second platform SDK bridge (LynSdkManager). There is no platform: messages to it are
// written to the console, and the channel is the one the program was installed from.
using System;
using UnityEngine;

public class LynSdkManager
{
    static LynSdkManager instance;

    public static LynSdkManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new LynSdkManager();
            }
            return instance;
        }
    }

    /// <summary>
    /// SDK_SOURCE_ID, or channel 100.
    /// </summary>
    public string GetSourceId()
    {
        string id = Environment.GetEnvironmentVariable("SDK_SOURCE_ID");
        return string.IsNullOrEmpty(id) ? "100" : id;
    }

    public void U3dToSdk(int code, string param)
    {
        Debug.Log("[SDK] message " + code + ": " + param);
    }
}
