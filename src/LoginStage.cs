/*
 * On start it switches to the login UI, lifts the black cover and requests the remembered
 * server-list page. The request is a signed GET to the user centre whose body, or an empty string
 * on failure, goes to LoginMng.OnServerListEvent.
 */
using System;
using System.Collections;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Login: shows the login window and asks the user centre for the server list, which LoginWnd
/// shows (LoginMng.OnServerListEvent).
/// </summary>
public class LoginStage : GameStage
{
    const int PageSize = 20;

    void Start()
    {
        GameCenter.uIMng.SwitchToUI(GUIType.LOGIN);
        GameCenter.cameraMng.BlackCoverAll(false);
        GetServerInfo(GameCenter.loginMng.CurServerPage);
    }

    public void GetServerInfo(int _page)
    {
        StartCoroutine(AskServerList(_page));
    }

    /// <summary>
    /// Act=ServerList, signed like LoginWnd's other requests (fields in name order, GameKey last).
    /// </summary>
    private IEnumerator AskServerList(int _page)
    {
        string sourceId = "100";
        string version = "8.1.1";
        if (GameCenter.instance.isPlatform)
        {
            sourceId = LanreroSdkManager.Instance.GetSourceId();
            version = LanreroSdkManager.Instance.GetAppVersion();
        }
        // An empty source id is sent as 0.
        if (sourceId == string.Empty)
        {
            sourceId = "0";
        }
        // Ticks count 100 ns, so dividing the UTC tick difference by 10,000,000 gives whole
        // seconds for the Time field.
        long dateTime = (DateTime.Now.ToUniversalTime().Ticks - 621355968000000000) / 10000000;
        // With no remembered login the server id sent is 0.
        int lastID = PlayerPrefs.HasKey("LastLoginID") ? GameCenter.loginMng.Last_Login_ID : 0;
        string userID = GameCenter.loginMng.PlatformUserID == string.Empty ? "userID" : GameCenter.loginMng.PlatformUserID;

        // The sign string lists the parameters in alphabetical name order between GameID and
        // GameKey, while the URL orders them differently, so both must carry the same values.
        string signMD5 = Game.GameID + "&PageNumber=" + _page + "&PageSize=" + PageSize + "&SourceID=" + sourceId + "&SvrID=" + lastID + "&Time=" + dateTime + "&UserID=" + userID + "&Version=" + version + Game.GameKey;
        string wwwText = string.Format("https://" + Game.USER_CENTER_ADDRESS + "/rpc/handle?Act=ServerList&SourceID={0}&Time={1}&PageSize={2}&PageNumber={3}&Version={4}&Sign={5}&SvrID={6}&UserID={7}&" + Game.GameID, sourceId, dateTime, PageSize, _page, version, StrToMD5(signMD5), lastID, userID);
        WWW www = new WWW(wwwText);
        yield return www;
        // A failed request still raises the event, with an empty string, which the listener has to
        // handle.
        string text = www.isDone && string.IsNullOrEmpty(www.error) ? www.text : string.Empty;
        if (GameCenter.loginMng.OnServerListEvent != null)
        {
            GameCenter.loginMng.OnServerListEvent(text);
        }
    }

    protected string StrToMD5(string _str)
    {
        // Trims the input, hashes it with MD5 and writes each byte as two lowercase hex digits,
        // giving a 32-character string.
        byte[] result = MD5.Create().ComputeHash(Encoding.Default.GetBytes(_str.Trim()));
        StringBuilder strMD5 = new StringBuilder();
        for (int i = 0; i < result.Length; i++)
        {
            strMD5.Append(result[i].ToString("x2"));
        }
        return strMD5.ToString();
    }
}
