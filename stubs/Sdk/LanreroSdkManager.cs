// Stand-in for the platform SDK's Unity bridge (LanreroSdkManager). There is no platform: this signs in as
// the account it is given (the Account property, or the SDK_ACCOUNT environment variable) and answers a
// sign-in the way the SDK does, by sending the answer to the named method of the named object on the next
// frame: "deviceID,deviceNo,userID,userName,sourceID,token". With no account given nobody signs in, and
// no answer comes. Messages to the platform (U3dToSdk) are written to the console.
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;

public class LanreroSdkManager : MonoBehaviour
{
    static LanreroSdkManager instance;

    public static LanreroSdkManager Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = new GameObject("LanreroSdkManager");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<LanreroSdkManager>();
            }
            return instance;
        }
    }

    /// <summary>
    /// The platform account the user signs in with.
    /// </summary>
    public static string Account = Environment.GetEnvironmentVariable("SDK_ACCOUNT");

    bool initialised;
    string signedInAccount;

    public void InitSdk()
    {
        initialised = true;
        Debug.Log("[SDK] initialised, channel " + GetSourceId());
    }

    /// <summary>
    /// The version of the running program.
    /// </summary>
    public string GetAppVersion()
    {
        Assembly entry = Assembly.GetEntryAssembly();
        Version v = entry == null ? null : entry.GetName().Version;
        return v == null ? "0.0.0" : v.ToString(3);
    }

    /// <summary>
    /// The channel the program was installed from: SDK_SOURCE_ID, or channel 100.
    /// </summary>
    public string GetSourceId()
    {
        string id = Environment.GetEnvironmentVariable("SDK_SOURCE_ID");
        return string.IsNullOrEmpty(id) ? "100" : id;
    }

    /// <summary>
    /// Signs in; the answer goes to method on the object named objectName.
    /// </summary>
    public void UsrLogin(string objectName, string method)
    {
        if (string.IsNullOrEmpty(Account))
        {
            Debug.Log("[SDK] sign-in: no account given");
            return;
        }
        if (!initialised)
        {
            Debug.LogWarning("[SDK] sign-in before InitSdk");
        }
        signedInAccount = Account.Replace(",", string.Empty);
        string answer = string.Join(",",
            Environment.MachineName.Replace(",", string.Empty),
            Environment.OSVersion.Platform.ToString(),
            signedInAccount,
            signedInAccount,
            GetSourceId(),
            Guid.NewGuid().ToString("N"));
        StartCoroutine(Answer(objectName, method, answer));
    }

    IEnumerator Answer(string objectName, string method, string answer)
    {
        yield return null;
        GameObject target = GameObject.Find(objectName);
        if (target == null)
        {
            Debug.LogWarning("[SDK] no object " + objectName + " for " + method);
            yield break;
        }
        target.SendMessage(method, answer);
    }

    /// <summary>
    /// Signs out and leaves the program, as the platform's exit does.
    /// </summary>
    public void UsrLogout()
    {
        Debug.Log("[SDK] " + signedInAccount + " signed out; exit");
        signedInAccount = null;
        Application.Quit();
    }

    /// <summary>
    /// Signs out to change account; the next UsrLogin signs in again.
    /// </summary>
    public void UsrLogout1()
    {
        Debug.Log("[SDK] " + signedInAccount + " signed out");
        signedInAccount = null;
    }

    public void U3dToSdk(int code, string param)
    {
        Debug.Log("[SDK] message " + code + ": " + param);
    }
}
