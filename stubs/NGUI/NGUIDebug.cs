// Stand-in for NGUI: NGUIDebug, its on-screen log; here the lines go to the console.
using UnityEngine;

public static class NGUIDebug
{
    public static void Log(string text)
    {
        Debug.Log(text);
    }
}
