/*
 * Drives the login screen: it restores the last chosen server from player preferences, fetches an
 * announcement and a paged server list, lets the player pick a server, and starts the login.
 * Server-list responses arrive through the login manager's event into RefreshServer, which parses
 * the JSON, picks a default server and rebuilds the reusable row and page items. Pressing login
 * runs a signed whitelist request; on success the server's address goes into the login manager,
 * and the code either logs in on the open connection or connects to the queue server first.
 * OnConnectStateChange then sends the login once the queue connection is up. The selected server's
 * ID, IP, port and name are shared by the list handlers, ClickSure and the whitelist request, and
 * are saved to player preferences whenever they change.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using LitJson;
using System;
using System.Security.Cryptography;
using System.Runtime.InteropServices;

public class LoginWnd : GUIBase
{
	/// <summary>
	/// Player-preference keys under which the selected server is saved and restored;
	/// GetLocalLoginInfo and SaveLocalLoginInfo must use the same four keys.
	/// </summary>
	const string KSelectID       = "LoginWnd_selectID";
	const string KSelectIP       = "LoginWnd_selectIP";
	const string KSelectedPort   = "LoginWnd_selectedPort";
	const string KselectedName   = "LoginWnd_selectedName";
	private   const float   LimitTime = 2.0f;
	/// <summary>
	/// Number of HandleTouch calls needed to switch on debug logging.
	/// </summary>
	private   const int     UnlockDebugCnt = 15;
	[DllImport("__Internal")]
	private static extern string lynsdkGetImage(string nameTag,string ScenceTag);
	private Texture2D texture2D;
	/// <summary>
	/// Result codes of the whitelist request's "state" field; CheckWhiteList turns each non-success
	/// value into a client message, and a value not listed here shows no message.
	/// </summary>
	public enum LoginBackType : int
	{
		SUCCESS       =  1,
		MAINTAIN      =  0,
		SIGNERROR     = -1,
		MISSING       = -2,
		NOSERVERID    = -3,
		EDITIONERROR  = -4,
		WHITENOTFOUND = -5,
	}

	private float ClearTime   = 0.0f;
	private int   TouchCount  = 0;
	public UITexture replacePic;
	public GameObject ChangeAccountBtn;// 切换账号按钮
	public GameObject loginBtn;
	public UIInput    passNameTextField;
	public UIInput    passWordTextField;
	public UIInput    serverIPTextField;
	public UIInput    serverPortTextField;
	public UIButton	  myServerBtn;
	public GameObject devLoginParent;
	public GameObject platformLoginParent;

	public GameObject platformLoginBtn;
	public  UILabel banbenhao;
	protected string introduceServerName = string.Empty;
	protected string introduceServerIP   = string.Empty;
	protected string introduceServerPort = string.Empty;
	protected string lastName			 = string.Empty;
	protected string lastIP   			 = string.Empty;
	protected string lastPort			 = string.Empty;
	protected string selectIP		     = string.Empty;
	protected string selectedPort        = string.Empty;
	/// <summary>
	/// Starts as "0" until a saved name or a server-list choice replaces it.
	/// </summary>
	protected string selectedName        = "0";  

	protected long  noticeDateTime       = 0;
	public GameObject choiceObj;
	public UIButton   choiceBtn;
	public UIGrid     pageFather;
	public UIGrid     serverFather;
	public UIButton   closeServerListBtn;
	public UILabel    curSelectServerLab;
	public UILabel    statusLab;

	/// <summary>
	/// Row last clicked in the server list; ClickSure reads it to update the selection.
	/// </summary>
	protected ServerChoiceData curSelectData;
	protected int    introduceServerID;
	protected int    introduceServerState;
	protected int    lastID;
	protected int    lastStatus;
	protected int    selectID = 0;
	protected int    totalPage;
	protected int    curPage    = 1;
	protected int    pageSize;
	protected long   dateTime;
	protected int    seq;
	protected bool   clickAsk;
	/// <summary>
	/// Page most recently requested; SelectPage skips a request for the same page, and the open
	/// handlers set it to 0 or -1 so that the next request is not skipped.
	/// </summary>
	protected int    whichPage;


	protected      bool                                    isStartConnect           = false;
	protected      float                                   startConnectTime         = 0.0f;
	protected      int                                     loginSeralizedID         = 0;
	/// <summary>
	/// Row items keyed by list position, so later lists reuse the same objects instead of creating
	/// new ones.
	/// </summary>
	protected Dictionary<int, ServerChoiceItem>	serverChoiceItems     = new Dictionary<int, ServerChoiceItem>();
	/// <summary>
	/// Page buttons keyed by page number, from 1 up to totalPage.
	/// </summary>
	protected Dictionary<int, ServerPageItem>	serverPageItems       = new Dictionary<int, ServerPageItem>();
	protected List<ServerChoiceData>			serverChoiceList      = new List<ServerChoiceData>();
	protected List<ServerChoiceData>			myServerChoiseList    = new List<ServerChoiceData>();
	/// <summary>
	/// Holds the last-login server from the latest server list; used as the "my servers" list when
	/// that request fails outside platform mode.
	/// </summary>
	protected List<ServerChoiceData>			myServerChoiseListBackup = new List<ServerChoiceData>();

	/// <summary>
	/// The current game stage cast to LoginStage; the as cast gives null while any other stage type
	/// is active.
	/// </summary>
	protected LoginStage LoginStage
	{
		get
		{
			return GameCenter.curGameStage as LoginStage;
		}
	}
	/// <summary>
	/// Binds the button handlers, shows the developer or platform login group, then restores the
	/// saved selection so the label has a name before any list arrives.
	/// </summary>
	private void Awake()
	{
		mutualExclusion = false;
		Layer           = GUIZLayer.BASE;
		if (loginBtn != null)
		{
			UIEventListener.Get(platformLoginBtn).onClick = OnClickLoginBtn;
			UIEventListener.Get(choiceBtn.gameObject).onClick = OpenServerChoice;
		}
		if (GameCenter.instance.isPlatform)
		{
			if (devLoginParent != null)
				devLoginParent.SetActive(false);
			if (platformLoginParent != null)
				platformLoginParent.SetActive(true);
		}
		else
		{
			if (devLoginParent != null)
				devLoginParent.SetActive(true);
			if (platformLoginParent != null)
				platformLoginParent.SetActive(true);
		}
		if (closeServerListBtn != null)
			UIEventListener.Get(closeServerListBtn.gameObject).onClick = ClickCloseServerList;
		if (myServerBtn != null)
			UIEventListener.Get(myServerBtn.gameObject).onClick = ClickMyServer;
		if (ChangeAccountBtn != null)
			UIEventListener.Get(ChangeAccountBtn).onClick = OnClickChangeAccount;
		GetLocalLoginInfo();
	}
	/// <summary>
	/// Each value is read only if its key exists, so on a first run the field defaults stay in
	/// place (selectID 0, empty IP and port, name "0").
	/// </summary>
	public void GetLocalLoginInfo()
	{

		if (PlayerPrefs.HasKey(KSelectID))
		{
			selectID = PlayerPrefs.GetInt(KSelectID);
		}
		if (PlayerPrefs.HasKey(KSelectIP))
		{
			selectIP = PlayerPrefs.GetString(KSelectIP);
		}
		if (PlayerPrefs.HasKey(KSelectedPort))
		{
			selectedPort = PlayerPrefs.GetString(KSelectedPort);
		}
		if (PlayerPrefs.HasKey(KselectedName))
		{
			selectedName = PlayerPrefs.GetString(KselectedName);
			if (curSelectServerLab != null)
			{
				curSelectServerLab.text = "[b]" + selectedName;
			}
		}
	}
	public void SaveLocalLoginInfo()
	{
		PlayerPrefs.SetInt(KSelectID, selectID);
		PlayerPrefs.SetString(KSelectIP, selectIP);
		PlayerPrefs.SetString(KSelectedPort, selectedPort);
		PlayerPrefs.SetString(KselectedName ,selectedName);
	}
	/// <summary>
	/// Order matters only loosely: Refresh fills the inputs, then the preload, announcement and
	/// gift-code coroutines start in parallel.
	/// </summary>
	protected override void OnOpen()
	{
		base.OnOpen();
		Refresh();
		PreloadModel();
		OpenNotice();
		IsOpenCdkInfo();
		SetBase();
		RefreshReplacePic();
		if (GameCenter.instance.isPlatform && banbenhao != null)
		{
			banbenhao.text = LanreroSdkManager.Instance.GetAppVersion();
		}
	}

	/// <summary>
	/// Subscribes when _bind is true and unsubscribes when it is false; each bind needs a matching
	/// unbind, because subscribing twice makes the handler run twice per event.
	/// </summary>
	protected override void HandEvent(bool _bind)
	{
		base.HandEvent(_bind);

		if (_bind)
		{
			GameCenter.OnConnectStateChange       += OnConnectStateChange;
			GameCenter.loginMng.OnServerListEvent += RefreshServer;

		}
		else
		{
			GameCenter.OnConnectStateChange       -= OnConnectStateChange;
			GameCenter.loginMng.OnServerListEvent -= RefreshServer;
		}
	}

	/// <summary>
	/// Counts taps and resets ClearTime on each one; on the fifteenth tap the counter returns to 0
	/// and debug logging is turned on if it was off.
	/// </summary>
	private void HandleTouch()
	{
		TouchCount++;
		ClearTime = 0.0f;
		if (TouchCount >= UnlockDebugCnt)
		{
			TouchCount = 0;
			if (!GameCenter.DebugLogTag)
			{
				GameCenter.DebugLogTag = true;
				NGUIDebug.Log("开启输出模式!");
			}
		}
	}

	private void RefreshReplacePic()
	{
	}
	/// <summary>
	/// In development mode, a known queue IP also fills the IP and port boxes, so the last server
	/// used is shown again.
	/// </summary>
	protected void Refresh()
	{
		passNameTextField.value = GameCenter.loginMng.Login_Name;
		passWordTextField.value = GameCenter.loginMng.Login_Word;
		if (GameCenter.instance.isDevelopmentPattern && !string.IsNullOrEmpty(GameCenter.loginMng.Quaue_IP))
		{
			serverIPTextField.value = GameCenter.loginMng.Quaue_IP;
			serverPortTextField.value = GameCenter.loginMng.Quaue_port.ToString();
		}
   
	}

	private void OpenNotice()
	{
		StartCoroutine("LoginNotice");
	}
	/// <summary>
	/// Time is the local tick count divided by 10,000, i.e. milliseconds, and the same value goes
	/// into both the signature and the URL.
	/// </summary>
	private  IEnumerator LoginNotice()
	{
		noticeDateTime = DateTime.Now.Ticks / 10000;
		string sourceId = "209";
		if (GameCenter.instance.isPlatform)
		{
			sourceId = LanreroSdkManager.Instance.GetSourceId();
		}
		// The signature string is the game ID, the parameters and the game key joined in a fixed
		// order, then hashed by StrToMD5; the server checks the hash, so this order must not
		// change.
		string noticeSignMD5 = Game.GameID + "&SourceID=" + sourceId + "&Time=" + noticeDateTime + Game.GameKey;
		string noticeWwwText = string.Empty;
		noticeWwwText = string.Format("https://" + Game.USER_CENTER_ADDRESS + "/rpc/handle?Act=GetAnment&SourceID={0}&"+Game.GameID+"&Time={1}&Sign={2}",sourceId, noticeDateTime,StrToMD5(noticeSignMD5));
		WWW www = new WWW(noticeWwwText);
		yield return www;
		JsonData json = new JsonData();
		json = JsonMapper.ToObject(www.text);
		// Only a reply holding "state" is acted on: 1 opens the notice window with the "data"
		// text, while -1 and -2 are only logged.
		if (www.isDone && www.text.Contains("state"))
		{
			int state = (int)json["state"];
			if (state == 1)
			{
				string loginNotice = (string)json["data"];
				GameCenter.uIMng.GenGUI(GUIType.LOGINNOTICE, true);
				if (GameCenter.loginNoticeMng != null)
				{
					GameCenter.loginNoticeMng.OpenLoginNotice(loginNotice);
				}
			}
			else if (state == -1)
			{
				Utils.DebugLog("参数错误");
			}
			else if (state == -2)
			{
				Utils.DebugLog("暂无数据");
			}
		}
	}
	/// <summary>
	/// If the platform user has not logged in yet, this starts the SDK login, which calls back by
	/// object and method name, and stops; otherwise it stamps the request time, checks the
	/// whitelist and fetches the bad-word list in parallel.
	/// </summary>
	protected void OnClickLoginBtn(GameObject _btn)
	{
		if (GameCenter.instance.isPlatform && !GameCenter.HasPlatformLogin)
		{
			LanreroSdkManager.Instance.UsrLogin("GameCenter", "OnLoginResult");
			return;
		}
		dateTime = DateTime.Now.Ticks / 10000;
		StartCoroutine("CheckWhiteList");
		StartCoroutine(BadWordChecker.GetFromHttp());
	}

	/// <summary>
	/// Sets clickAsk so that FillInfo opens the panel when the list arrives; resetting whichPage to
	/// 0 lets the request for the last page pass SelectPage's guard unless totalPage is itself 0.
	/// </summary>
	protected void OpenServerChoice(GameObject go)
	{
		clickAsk  = true;
		whichPage = 0;
		SelectPage(totalPage);
	}
	/// <summary>
	/// Asks the user center whether this account may enter the selected server and receives its
	/// real address; uses the millisecond dateTime set by OnClickLoginBtn, so it must be started
	/// there.
	/// </summary>
	private  IEnumerator CheckWhiteList()
	{
		string sourceId = "100";

		if (GameCenter.instance.isPlatform)
		{
			sourceId = LanreroSdkManager.Instance.GetSourceId();
		}
		string signMD5 = Game.GameID + "&SourceID=" + sourceId + "&SvrID=" + this.selectID + "&Time=" + dateTime + Game.GameKey;
		string wwwText = string.Empty;

		if (GameCenter.instance.isPlatform)
		{
			if (GameCenter.instance.isInsideTest)
			{
				wwwText = string.Format("https://user.gameportal.example:9902/rpc/handle?Act=WhiteList&SourceID={0}&Time={1}&Sign={2}&SvrID={3}&"+Game.GameID, sourceId, dateTime, StrToMD5(signMD5), this.selectID);
			}
			else
			{
				wwwText = string.Format("https://" + Game.USER_CENTER_ADDRESS + "/rpc/handle?Act=WhiteList&SourceID={0}&Time={1}&Sign={2}&SvrID={3}&"+Game.GameID, sourceId, dateTime, StrToMD5(signMD5), this.selectID);
			}
		}
		else
		{
			if (GameCenter.instance.isInsideTest)
			{
				wwwText = string.Format("https://"+Game.USER_CENTER_ADDRESS+"/rpc/handle?Act=WhiteList&SourceID={0}&Time={1}&Sign={2}&SvrID={3}&"+Game.GameID, sourceId, dateTime, StrToMD5(signMD5), this.selectID);
			}
			else
			{
				wwwText = string.Format("https://"+Game.USER_CENTER_ADDRESS+"/rpc/handle?Act=WhiteList&SourceID={0}&Time={1}&Sign={2}&SvrID={3}&"+Game.GameID, sourceId, dateTime, StrToMD5(signMD5), this.selectID);
			}
		}
		WWW www = new WWW(wwwText);
		// A fresh serial ID is marked pending with the message-locking manager for as long as the
		// request is in flight, and cleared when it returns.
		loginSeralizedID = (int)NetMsgMng.CreateNewSerializeID();
		GameCenter.msgLoackingMng.UpdateSerializeList(loginSeralizedID, true);
		yield return www;
		GameCenter.msgLoackingMng.UpdateSerializeList(loginSeralizedID, false);
		JsonData jsonData = JsonMapper.ToObject(www.text);
		if ((int)jsonData["state"] == 1)
		{
			if (jsonData["data"] != null)
			{
				if (GameCenter.instance.isPlatform)
				{
					GameCenter.loginMng.Login_ID       = (int)jsonData["data"]["svrID"];
					GameCenter.loginMng.LoginServerName= (string)jsonData["data"]["name"];
					GameCenter.loginMng.Quaue_IP       = (string)jsonData["data"]["ip"];
					GameCenter.loginMng.Quaue_port     = int.Parse((string)jsonData["data"]["port"]);
					// A nonzero mappingSvrID replaces svrID as the login ID; for example svrID 12
					// with mappingSvrID 5 logs in as 5, while mappingSvrID 0 keeps 12.
					GameCenter.loginMng.MappingSvrID   = ((int)jsonData["data"]["mappingSvrID"] != 0);
					if (GameCenter.loginMng.MappingSvrID)
					{
						GameCenter.loginMng.Login_ID = (int)jsonData["data"]["mappingSvrID"];
					}
				}
				else
				{
					GameCenter.loginMng.Login_ID        = (int)jsonData["data"]["svrID"];
					GameCenter.loginMng.LoginServerName = (string)jsonData["data"]["name"];
					GameCenter.loginMng.Quaue_IP        = (string)jsonData["data"]["ip"];
					GameCenter.loginMng.Quaue_port      = int.Parse((string)jsonData["data"]["port"]);
					// Only the developer branch copies the typed name and password, since platform
					// accounts come from the SDK.
					GameCenter.loginMng.Login_Name      = passNameTextField.value;
					GameCenter.loginMng.Login_Word      = passWordTextField.value;
					GameCenter.loginMng.MappingSvrID    = ((int)jsonData["data"]["mappingSvrID"] != 0);
					if (GameCenter.loginMng.MappingSvrID)
					{
						GameCenter.loginMng.Login_ID = (int)jsonData["data"]["mappingSvrID"];
					}
				}
			}
			else
			{
				Debug.LogError("服务器反馈的登陆信息不正确，请找运营或者张三确认");
			}

			// On an open connection the login goes out at once; otherwise the queue server is
			// dialled, and OnConnectStateChange sends the login after it connects.
			if (GameCenter.instance.IsConnected)
            {
				GameCenter.loginMng.C2S_Login();
            }
            else
            {
				isStartConnect   = true;
				startConnectTime = Time.time;
				GameCenter.loginMng.C2S_ConectQueueServer(GameCenter.loginMng.Quaue_IP, GameCenter.loginMng.Quaue_port);
            }
		}
		else
		{
			// Apart from MAINTAIN, each failure shows message 349 with its own code string, so
			// every failure kind can be told apart on screen.
			switch((LoginBackType)(int)jsonData["state"])
			{
				case LoginBackType.MAINTAIN:
					GameCenter.messageMng.AddClientMsg(348);
					break;
				case LoginBackType.SIGNERROR:
					GameCenter.messageMng.AddClientMsg(349, new string[]{"1001"});
					break;
				case LoginBackType.MISSING:
					GameCenter.messageMng.AddClientMsg(349, new string[]{"1002"});
					break;
				case LoginBackType.NOSERVERID:
					GameCenter.messageMng.AddClientMsg(349, new string[]{"1003"});
					break;
				case LoginBackType.EDITIONERROR:
					GameCenter.messageMng.AddClientMsg(349, new string[]{"1004"});
					break;
				case LoginBackType.WHITENOTFOUND:
					GameCenter.messageMng.AddClientMsg(349, new string[]{"1005"});
					break;
			}
		}
		
	}

	protected void SetBase()
	{
	}

	/// <summary>
	/// Handler for the login manager's server-list event: it rebuilds serverChoiceList and the
	/// backup from the JSON, but keeps the introduced and last-login fields from older replies when
	/// a reply lacks those sections.
	/// </summary>
	private void RefreshServer(string wwwText)
	{
		serverChoiceList.Clear();
		myServerChoiseListBackup.Clear();
		if (wwwText != string.Empty && wwwText != String.Empty)
		{
			JsonData jsonData = JsonMapper.ToObject(wwwText);
			if (jsonData != null && wwwText.Contains("state"))
			{
				if ((int)jsonData["state"] == 1)
				{
					if (jsonData["data"]["introduced"] != null)
					{
						introduceServerID     = (int)jsonData["data"]["introduced"]["svrid"];
						introduceServerName   = (string)jsonData["data"]["introduced"]["svrname"];
						introduceServerIP     = (string)jsonData["data"]["introduced"]["ip"];
						introduceServerPort   = (string)jsonData["data"]["introduced"]["port"];
						introduceServerState  = (int)jsonData["data"]["introduced"]["status"];
					}
					if (jsonData["data"]["lastlogin"] != null)
					{
						lastID     = (int)jsonData["data"]["lastlogin"]["svrid"];
						lastName   = (string)jsonData["data"]["lastlogin"]["svrname"];
						lastIP     = (string)jsonData["data"]["lastlogin"]["ip"];
						lastPort   = (string)jsonData["data"]["lastlogin"]["port"];
						lastStatus = (int)jsonData["data"]["lastlogin"]["status"];
						ServerChoiceData serverTmp = new ServerChoiceData(lastID, lastName, (SeverStatusType)lastStatus, lastIP, lastPort);
						myServerChoiseListBackup.Add(serverTmp);
					}

					if (jsonData["data"]["page"] != null)
					{
						curPage  = (int)jsonData["data"]["page"]["pageNumber"];
						pageSize = (int)jsonData["data"]["page"]["pageSize"];
						// Rounds the page count up: total 45 with pageSize 20 gives 45 % 20 = 5,
						// so 45 / 20 + 1 = 3 pages; total 40 gives exactly 2.
						if ((int)jsonData["data"]["page"]["total"] % (int)jsonData["data"]["page"]["pageSize"] != 0)
						{
							totalPage = (int)jsonData["data"]["page"]["total"] / (int)jsonData["data"]["page"]["pageSize"] + 1;
						}
						else 
						{
							totalPage = (int)jsonData["data"]["page"]["total"] / (int)jsonData["data"]["page"]["pageSize"];
						}
					}

					for (int i = 0; i < jsonData["data"]["serverList"].Count; i++)
					{
						ServerChoiceData tempServer = new ServerChoiceData();
						tempServer.serverID       = (int)jsonData["data"]["serverList"][i]["svrid"];
						tempServer.serverName     = (string)jsonData["data"]["serverList"][i]["svrname"];
						tempServer.serverStatus   = (SeverStatusType)(int)jsonData["data"]["serverList"][i]["status"];
						tempServer.serverIP       = (string)jsonData["data"]["serverList"][i]["ip"];
						tempServer.serverPort     = (string)jsonData["data"]["serverList"][i]["port"];
						serverChoiceList.Add(tempServer);
					}
				}
				// Runs for any reply holding "state", even a failed one; with an empty list the
				// called method does nothing.
				SetLastAndIntServer();
			}
		}
	}
	/// <summary>
	/// Picks the default selection only when the list has entries: the last-login server if its ID,
	/// IP, name, port and status are all set, otherwise the introduced server. It then redraws the
	/// list and saves the choice.
	/// </summary>
	private void SetLastAndIntServer()
	{
		if (serverChoiceList.Count != 0)
		{
			if (lastID != 0 && lastIP != string.Empty && lastName != string.Empty && lastPort != string.Empty && lastStatus != 0)
			{
				curSelectServerLab.text = "[b]" + lastName;
				statusLab.text     = "[b](" + ConfigMng.Instance.GetParaRef(832).des + ")";
				// The status label is shown only when the server's status value equals 4.
				statusLab.gameObject.SetActive(lastStatus == 4);
				selectIP           = lastIP;
				selectID           = lastID;
				selectedName       = lastName;
				selectedPort       = lastPort;
			}
			else
			{
				curSelectServerLab.text = "[b]" + introduceServerName;
				ParaConfigRef paraRef= ConfigMng.Instance.GetParaRef(832);
				statusLab.text     = paraRef!=null ? "[b](" + paraRef.des + ")" :"[b](维护)";
				statusLab.gameObject.SetActive(introduceServerState == 4);
				selectID           = introduceServerID;
				selectIP           = introduceServerIP; 
				selectedPort       = introduceServerPort;
				selectedName       = introduceServerName;
			}
			FillInfo();
			SaveLocalLoginInfo();
		}
	}
	/// <summary>
	/// Trims the input, encodes it with the platform's default encoding, and turns each of the 16
	/// digest bytes into two lowercase hex digits, giving 32 characters; for example, byte 10
	/// becomes "0a".
	/// </summary>
	protected string StrToMD5(string _str)
	{
		byte[] strbyte = Encoding.Default.GetBytes(_str.Trim());
		MD5     md5    = new MD5CryptoServiceProvider();
		byte[]  result = md5.ComputeHash(strbyte);
		string  strMD5 = string.Empty;
		for (int i = 0; i < result.Length; i++)
		{
			strMD5 += result[i].ToString("x2");
		}
		return strMD5.ToLower();
	}
	/// <summary>
	/// Hides every row and page button, then re-shows only those the current data needs. The panel
	/// is opened, with the last page's toggle on, only for a refresh the player asked for, and
	/// clickAsk is then cleared.
	/// </summary>
	private void FillInfo()
	{
		HideItems();
		ShowServer();
		ShowPage();
		if (clickAsk)
		{
			choiceObj.SetActive(true);
			if (serverPageItems.ContainsKey(totalPage))
			{
				UIToggle toggle = serverPageItems[totalPage].GetComponent<UIToggle>();
				if (toggle != null)
				{
					toggle.value = true;
				}
			}
			clickAsk = false;
		}
	}

	/// <summary>
	/// Reuses the same row objects as the paged list, filling them from the "my servers" list
	/// instead, so rows left over from the larger list stay hidden.
	/// </summary>
	private void ShowMyServer()
	{
		foreach(int key in serverChoiceItems.Keys)
		{
			if(serverChoiceItems[key] != null)
			{
				serverChoiceItems[key].gameObject.SetActive(false);
			}
		}

		for(int i = 0; i < myServerChoiseList.Count; i++)
		{
			if(!serverChoiceItems.ContainsKey(i))
			{
				ServerChoiceItem item = ServerChoiceItem.CreateNew(serverFather.transform);
				item.SetData(myServerChoiseList[i], SelectServer);
				serverChoiceItems[i] = item;
			}
			else
			{
				serverChoiceItems[i].SetData(myServerChoiseList[i], SelectServer);
				serverChoiceItems[i].gameObject.SetActive(true);
			}
		}

		if (serverFather != null)
		{
			serverFather.Reposition();
		}
	}
	private void ShowServer()
	{
		// The list is sorted newest first before rows are bound, so row i always matches sorted
		// item i.
		serverChoiceList.Sort(sortserverChoiceList);
		for (int i = 0; i < serverChoiceList.Count; i++)
		{
			if (!serverChoiceItems.ContainsKey(i))
			{
				ServerChoiceItem serverItem = ServerChoiceItem.CreateNew(serverFather.transform);
				serverItem.SetData(serverChoiceList[i],SelectServer);
				serverChoiceItems[i]        = serverItem;
			}
			else
			{
				// Existing rows are rebound rather than recreated; rows beyond the new count stay
				// hidden from HideItems.
				serverChoiceItems[i].SetData(serverChoiceList[i], SelectServer);
			}
			serverChoiceItems[i].gameObject.SetActive(true);
		}

		if (serverFather != null)
		{
			serverFather.Reposition();
		}
	}
	/// <summary>
	/// Orders by descending server ID: with IDs 3 and 7 it returns 7 - 3 = 4, so the server with ID
	/// 3 sorts after the one with ID 7.
	/// </summary>
	private static int sortserverChoiceList(ServerChoiceData _data1,ServerChoiceData _data2)
	{
		return _data2.serverID - _data1.serverID;
	}

	/// <summary>
	/// Creates or rebinds buttons from the highest page down to 1, then lets the grid lay them out
	/// again.
	/// </summary>
	private void ShowPage()
	{
		for (int i = totalPage; i > 0; i--)
		{
			if (!serverPageItems.ContainsKey(i))
			{
				ServerPageItem pageItem = ServerPageItem.CreateNew(pageFather.transform);
				pageItem.SetData(i, pageSize, SelectPage); 
				serverPageItems[i]      = pageItem;
			}
			else
			{
				serverPageItems[i].SetData(i,pageSize,SelectPage);
			}
			serverPageItems[i].gameObject.SetActive(true);
		}
		if (pageFather != null)
		{
			pageFather.Reposition();
		}
	}
	/// <summary>
	/// Clicking a row selects the server at once and closes the panel through ClickSure.
	/// </summary>
	private void SelectServer(ServerChoiceData _data)
	{
		curSelectData = _data;
		ClickSure();
	}
	/// <summary>
	/// Records the page in whichPage and in the login manager, and asks the stage for that page;
	/// the reply comes back through RefreshServer.
	/// </summary>
	private void SelectPage(int _page)
	{
		if(_page == whichPage)
		{
			return;
		}
		
		whichPage = _page;
		GameCenter.loginMng.CurServerPage   = _page;

		LoginStage.GetServerInfo(_page);
	}

	/// <summary>
	/// Page buttons are looked up by the numbers from serverPageItems.Count down to 1, matching the
	/// page-number keys that ShowPage creates.
	/// </summary>
	private void HideItems()
	{
		foreach (int key in serverChoiceItems.Keys)
		{
			if (serverChoiceItems[key] != null)
			{
				serverChoiceItems[key].gameObject.SetActive(false);
			}
		}
		for (int i = serverPageItems.Count; i > 0; i--)
		{
			if (serverPageItems[i] != null)
			{
				serverPageItems[i].gameObject.SetActive(false);
			}
		}
	}
	private void OnClickChangeAccount(GameObject obj)
	{
		if (GameCenter.instance.isPlatform)
		{
			LanreroSdkManager.Instance.UsrLogout1();
		}
	}

	/// <summary>
	/// Sets whichPage to -1 so that a later page click is never mistaken for the current page, then
	/// fetches the first page of the player's own servers.
	/// </summary>
	public void ClickMyServer(GameObject go)
	{
		whichPage = -1;
		StartCoroutine(AskMyServerList(1));
	}

	/// <summary>
	/// Unlike CheckWhiteList, this request's time is in whole seconds: ticks in UTC minus the Unix
	/// epoch's tick count, divided by 10,000,000 ticks per second. Local lastID and dateTime hide
	/// the fields of the same names.
	/// </summary>
	private  IEnumerator AskMyServerList(int _page)
	{
		string sourceId = "100";
		string version  = "8.1.1";
		int pageSize    = 20;

		if (GameCenter.instance.isPlatform)
		{
			sourceId = LanreroSdkManager.Instance.GetSourceId();
			version  = LanreroSdkManager.Instance.GetAppVersion();
		}

		if(sourceId == string.Empty)
		{
			sourceId = "0";
		}
		//获取当前Unix时间
		long dateTime = (DateTime.Now.ToUniversalTime().Ticks - 621355968000000000)/10000000;
		int  lastID   = 0;
		// The last login ID is sent only when the preference key exists; otherwise SvrID is 0.
		if(PlayerPrefs.HasKey("LastLoginID"))
		{
			lastID = GameCenter.loginMng.Last_Login_ID;
		}
		string userID = GameCenter.loginMng.PlatformUserID;
		// An empty platform user ID is sent as the literal text "userID", so the signature and URL
		// still have a value.
		userID = userID == string.Empty ? "userID" : userID;

		// The signature lists its parameters in alphabetical order, whatever order they take in
		// the URL; for page 1 it contains "&PageNumber=1&PageSize=20".
		string signMD5   = Game.GameID + "&PageNumber=" + _page + "&PageSize=" + pageSize + "&SourceID=" + sourceId + "&SvrID=" + lastID + "&Time=" + dateTime + "&UserID=" + userID + "&Version=" + version + Game.GameKey;
		string wwwText   = string.Empty;
		if (GameCenter.instance.isPlatform)
		{
			if (GameCenter.instance.isInsideTest)
			{
				wwwText = string.Format("https://user.gameportal.example:9902/rpc/handle?Act=MyServerList&SourceID={0}&Time={1}&PageSize={2}&PageNumber={3}&Version={4}&Sign={5}&SvrID={6}&UserID={7}&"+Game.GameID, sourceId, dateTime, pageSize, _page, version, StrToMD5(signMD5), lastID, userID);
			}
			else
			{
				wwwText = string.Format("https://" + Game.USER_CENTER_ADDRESS + "/rpc/handle?Act=MyServerList&SourceID={0}&Time={1}&PageSize={2}&PageNumber={3}&Version={4}&Sign={5}&SvrID={6}&UserID={7}&"+Game.GameID, sourceId, dateTime, pageSize, _page, version, StrToMD5(signMD5), lastID, userID);
			}
		}
		else
		{
			if (GameCenter.instance.isInsideTest)
			{
				wwwText = string.Format("https://"+Game.USER_CENTER_ADDRESS+"/rpc/handle?Act=MyServerList&SourceID={0}&Time={1}&PageSize={2}&PageNumber={3}&Version={4}&Sign={5}&SvrID={6}&UserID={7}&"+Game.GameID, sourceId, dateTime, pageSize, _page, version, StrToMD5(signMD5), lastID, userID);
			}
			else
			{
				wwwText = string.Format("https://"+Game.USER_CENTER_ADDRESS+"/rpc/handle?Act=MyServerList&SourceID={0}&Time={1}&PageSize={2}&PageNumber={3}&Version={4}&Sign={5}&SvrID={6}&UserID={7}&"+Game.GameID, sourceId, dateTime, pageSize, _page, version, StrToMD5(signMD5), lastID, userID);
			}
		}
		WWW www          = new WWW(wwwText);
		yield return www;
		if (www.isDone && www.text.Contains ("state"))
		{
			JsonToMyServerList(www.text);
			ShowMyServer();
		}
	}
	
	/// <summary>
	/// The history entries use different field names (svrNO, svrName, state) from the main server
	/// list. A failed reply outside platform mode falls back to the last-login backup.
	/// </summary>
	protected void JsonToMyServerList(string wwwText)
	{
		myServerChoiseList.Clear();
		if (wwwText == string.Empty || wwwText == String.Empty)
		{
			return;
		}
		
		JsonData jsonData = JsonMapper.ToObject(wwwText);
		if (jsonData == null || !wwwText.Contains("state"))
		{
			return;
		}
		
		if ((int)jsonData["state"] == 1 && jsonData["data"] != null && jsonData["data"]["history"] != null)
		{
			for (int i = 0; i < jsonData["data"]["history"].Count; i++)
			{
				ServerChoiceData tempServer = new ServerChoiceData();
				tempServer.serverID       = (int)jsonData["data"]["history"][i]["svrNO"];
				tempServer.serverName     = (string)jsonData["data"]["history"][i]["svrName"];
				tempServer.serverStatus   = (SeverStatusType)(int)jsonData["data"]["history"][i]["state"]; 
				tempServer.serverIP       = (string)jsonData["data"]["history"][i]["ip"];
				tempServer.serverPort     = (string)jsonData["data"]["history"][i]["port"];
				
				myServerChoiseList.Add(tempServer);
			}
		}
		else
		{
			Utils.DebugLog("获取我的服务器列表失败");
            if (!GameCenter.instance.isPlatform)
            {
				myServerChoiseList.AddRange(myServerChoiseListBackup);
			}
		}
	}
	public void ClickCloseServerList(GameObject go)
	{
		choiceObj.SetActive(false);
	}

	public void ClickClose()
	{
		choiceObj.SetActive(false);
	}
	/// <summary>
	/// Maps the chosen server's status to a config entry whose description is shown in brackets;
	/// only Maintain makes the label visible. The selection is then saved, and the panel closes
	/// even when nothing was chosen.
	/// </summary>
	protected void ClickSure()
	{
		if (curSelectData != null)
		{
			int   paraId   = 0;
			switch(curSelectData.serverStatus)
			{
				case SeverStatusType.Empty:      paraId = 829; break;
				case SeverStatusType.Busy:       paraId = 830; break;
				case SeverStatusType.Full:       
				case SeverStatusType.New:
				case SeverStatusType.Introduce:  paraId = 831; break; 
				case SeverStatusType.Maintain:   
				case SeverStatusType.Close:      paraId = 832; break;
			}
			ParaConfigRef	paraRef = ConfigMng.Instance.GetParaRef(paraId);
			statusLab.text			= "[b](" + paraRef.des + ")";
			statusLab.gameObject.SetActive(curSelectData.serverStatus == SeverStatusType.Maintain);
			curSelectServerLab.text = "[b]" + curSelectData.serverName;
			selectID       = curSelectData.serverID;
			selectIP       = curSelectData.serverIP;
			selectedPort   = curSelectData.serverPort;
			selectedName   = curSelectData.serverName;
			SaveLocalLoginInfo();
		}
		choiceObj.SetActive(false);
	}


	/// <summary>
	/// Sends the login only when the connection is up and the current server type is the queue
	/// server, so other connection changes are ignored.
	/// </summary>
	protected void OnConnectStateChange(bool _isConnect)
	{
		if (GameCenter.instance.IsConnected && (int)GameCenter.loginMng.CurConnectServerType == (int)ServerConnectType.QUEUE)
		{
			GameCenter.loginMng.C2S_Login();
		}
	} 

	/// <summary>
	/// Skips the preload when the create-player data is already present.
	/// </summary>
	protected void PreloadModel()
	{
		if (GameCenter.loginMng.createPlayerInfoDic.Count > 0)
			return;
		StartCoroutine(CouPreloadModel());
	}
	
	/// <summary>
	/// Polls each fixed update until all config loads are finished, then builds the create-player
	/// data and requests the first process effect of each creation ability. The empty callback
	/// means the loaded asset is not used here.
	/// </summary>
	IEnumerator CouPreloadModel()
	{
		while (ConfigMng.Instance.Pendings > 0)
			yield return new WaitForFixedUpdate();
		if (GameCenter.loginMng.createPlayerInfoDic.Count == 0)
		{
			GameCenter.loginMng.InitCreatePlayerInfo();
			foreach (PlayerBaseInfo item in GameCenter.loginMng.createPlayerInfoDic.Values)
			{
				AbilityInstance instance = new AbilityInstance(item.CreateAbilityID, 1);
				if (instance != null)
				{
					string effectName = instance.ProcessEffectList.Count > 0 ? instance.ProcessEffectList[0] : string.Empty;
					if (!string.IsNullOrEmpty(effectName))
						AssetMng.GetEeffctAssetObject(effectName, (x) =>
						{
						});
				}
			}
		}
	}
		
	public string url { get; set; }

	private  void IsOpenCdkInfo()
	{
		if (GameCenter.instance.isPlatform)
		{
			StartCoroutine (IsOpemCdk());
		}
	}

	/// <summary>
	/// Asks the user center whether gift codes are closed for this version and channel. The reply's
	/// "is" text is inverted, so "true" sets GetIsOpen to false and "false" sets it to true; the
	/// request is then disposed.
	/// </summary>
	private  IEnumerator IsOpemCdk()
	{
		string sourceId = "1026";
		string version  = "1.1.1";
		
		{
			sourceId = LanreroSdkManager.Instance.GetSourceId();
			version  = LanreroSdkManager.Instance.GetAppVersion();
		}
		
		if(sourceId == string.Empty)
		{
			sourceId = "0";
		}
		string wwwText   = string.Empty;
		{
			wwwText = string.Format("https://"+Game.USER_CENTER_ADDRESS+"/MessRPC?Action=isCloseCDK&Version={0}&ChanNo={1}", version,sourceId);
		}

		Debug.Log("    " + wwwText);
		WWW www = new WWW(wwwText);
		yield return www;
		Debug.Log("wwwwwww    " + www.text);
		//完成
		JsonData josn = new JsonData();
		josn = JsonMapper.ToObject(www.text);
		if (www.isDone && www.text.Contains("is"))
		{
			string isOpen = (string)josn["is"];
			Debug.Log("  isOpen    " + isOpen);
			GameCenter.loginMng.GetIsOpen = !Convert.ToBoolean(isOpen);

		}
		www.Dispose();
		www = null;
	}
}
