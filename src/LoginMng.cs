using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// Account login over the socket: connect to the queue server named by the white list, log in,
/// receive the character list, create a character, queue for the game server, then hand over to
/// it (0xA105) and enter the game (0xB001). The player data (0xB102) creates MainPlayerMng.
/// </summary>
public class LoginMng
{
    const string KLastLoginID = "LastLoginID";
    const string ClientVersion = "8.1.1";
    /// <summary>
    /// Ping uses the server-time request (pt_action_d002 action 42), answered by 0xD236.
    /// </summary>
    const int PingAction = 42;

    public string Login_Name = string.Empty;
    public string Login_Word = string.Empty;
    public string LoginServerName = string.Empty;
    public string PlatformUserID = string.Empty;
    public string SDKUserName = string.Empty;
    public string Quaue_IP = string.Empty;
    public int Login_ID = 0;
    public int Quaue_port = 0;
    public int CurServerPage = 1;
    public int DefaultCamp = 2;
    public uint SDKType = 0;
    public bool MappingSvrID = false;
    public bool IsActiveDisconnection = false;
    public bool isOnCreateChar = false;
    public bool GetIsOpen = false;

    public ServerConnectType CurConnectServerType = ServerConnectType.QUEUE;

    /// <summary>
    /// Preview info of each class on the create screen, by class id.
    /// </summary>
    public Dictionary<int, PlayerBaseInfo> createPlayerInfoDic = new Dictionary<int, PlayerBaseInfo>();

    /// <summary>
    /// The account's characters from the last 0xA107.
    /// </summary>
    public List<PlayerBaseInfo> charList = new List<PlayerBaseInfo>();

    public System.Action<string> OnServerListEvent;
    public System.Action<int> OnQueueChange;
    public System.Action<ulong> OnReCreateCharResult;

    protected ulong queueCharID = 0;
    protected ulong gameUid = 0;
    protected uint gameKey = 0;

    public int Last_Login_ID
    {
        get { return PlayerPrefs.GetInt(KLastLoginID); }
    }

    public static LoginMng CreateNew()
    {
        LoginMng loginMng = new LoginMng();
        loginMng.Init();
        return loginMng;
    }

    protected void Init()
    {
        MsgHander.Regist(0xA110, S2C_LoginAuthSucc);
        MsgHander.Regist(0xA107, S2C_CharList);
        MsgHander.Regist(0xA106, S2C_CreateCharResult);
        MsgHander.Regist(0xA104, S2C_QueueInfo);
        MsgHander.Regist(0xA105, S2C_NetInfo);
        MsgHander.Regist(0xA10B, S2C_NetChangeCode);
        MsgHander.Regist(0xB102, S2C_UserInfo);
        MsgHander.Regist(0xD236, S2C_PingBack);
    }

    #region C2S
    /// <summary>
    /// Connects the socket to the queue server; LoginWnd sends the login once it is connected.
    /// </summary>
    public void C2S_ConectQueueServer(string _ip, int _port)
    {
        CurConnectServerType = ServerConnectType.QUEUE;
        NetMsgMng.ConectServer(_ip, _port);
    }

    public void C2S_Login()
    {
        pt_sdk_login_a10f pt = new pt_sdk_login_a10f();
        pt.acc = Login_Name;
        pt.pwd = Login_Word;
        pt.line = Login_ID.ToString();
        pt.type = SDKType;
        pt.statusCode = 0;
        // The first login from this device asks for the first-login pack.
        pt.logPack = PlayerPrefs.HasKey(KLastLoginID) ? 0u : 1u;
        pt.client_version = GameCenter.instance.isPlatform ? LanreroSdkManager.Instance.GetAppVersion() : ClientVersion;
        NetMsgMng.SendMsg(pt);
    }

    public void C2S_Ping()
    {
        GameCenter.instance.PingStartTime = System.DateTime.Now.Ticks / 10000;
        pt_action_d002 pt = new pt_action_d002();
        pt.action = PingAction;
        NetMsgMng.SendMsg(pt);
    }

    /// <summary>
    /// Asks the queue server for a game server for this character; the answer is a queue place
    /// (0xA104) or the game server's address (0xA105).
    /// </summary>
    public void C2S_AskQueue(ulong _charID)
    {
        queueCharID = _charID;
        pt_req_net_a003 pt = new pt_req_net_a003();
        pt.uid = _charID;
        pt.phone_type = GameCenter.instance.isPlatform ? SDKType : 0u;
        NetMsgMng.SendMsg(pt);
    }

    public void C2S_AskQueueIndex()
    {
        C2S_AskQueue(queueCharID);
    }

    public void C2S_CancelQueue()
    {
        NetMsgMng.SendMsg(new pt_exit_queue_a10e());
    }

    public void C2S_ReqCreateChar(int _prof, string _name, int _camp)
    {
        pt_req_create_usr_a002 pt = new pt_req_create_usr_a002();
        pt.name = _name;
        pt.prof = (uint)_prof;
        pt.camp = (uint)_camp;
        NetMsgMng.SendMsg(pt);
    }
    #endregion

    #region S2C
    protected void S2C_LoginAuthSucc(Pt _info)
    {
        pt_login_auth_succ_a110 pt = _info as pt_login_auth_succ_a110;
        if (pt == null)
        {
            return;
        }
        PlayerPrefs.SetInt(KLastLoginID, Login_ID);
    }

    /// <summary>
    /// An account without characters goes to the create screen, one with characters to the select
    /// stage.
    /// </summary>
    protected void S2C_CharList(Pt _info)
    {
        pt_create_usr_list_a107 pt = _info as pt_create_usr_list_a107;
        if (pt == null)
        {
            return;
        }
        charList.Clear();
        for (int i = 0; i < pt.usr_list.Count; i++)
        {
            charList.Add(new PlayerBaseInfo(new PlayerBaseData(pt.usr_list[i])));
        }
        // A new character joins the camp of the account's first one.
        if (charList.Count > 0 && charList[0].Camp > 0)
        {
            DefaultCamp = charList[0].Camp;
        }

        if (charList.Count == 0)
        {
            GameCenter.instance.GoCreatChar();
        }
        else
        {
            GameCenter.instance.GoSelectChar();
        }
    }

    protected void S2C_CreateCharResult(Pt _info)
    {
        pt_create_usr_a106 pt = _info as pt_create_usr_a106;
        if (pt == null)
        {
            return;
        }
        if (pt.uid == 0)
        {
            // The server refused the name.
            GameCenter.messageMng.AddClientMsg(268);
            return;
        }
        isOnCreateChar = true;
        if (OnReCreateCharResult != null)
        {
            OnReCreateCharResult(pt.uid);
        }
        else
        {
            C2S_AskQueue(pt.uid);
        }
    }

    protected void S2C_QueueInfo(Pt _info)
    {
        pt_queue_info_a104 pt = _info as pt_queue_info_a104;
        if (pt == null)
        {
            return;
        }
        if (OnQueueChange != null)
        {
            OnQueueChange((int)pt.cur_num);
        }
    }

    /// <summary>
    /// The queue is passed: connect to the game server and wait for it.
    /// </summary>
    protected void S2C_NetInfo(Pt _info)
    {
        pt_net_info_a105 pt = _info as pt_net_info_a105;
        if (pt == null)
        {
            return;
        }
        gameUid = pt.uid;
        gameKey = pt.key;
        CurConnectServerType = ServerConnectType.GAME;
        // Leaving the queue server is our own doing, not a lost connection.
        IsActiveDisconnection = true;
        NetMsgMng.ConectServer(pt.ip, (int)pt.port);
        GameCenter.instance.GoWaitConnect();
        // The new connection may be up before GameCenter sees the old one drop (no connect-state
        // change is raised then), so the enter request waits for the socket itself.
        GameCenter.instance.StartCoroutine(EnterGameWhenConnected());
    }

    /// <summary>
    /// A new key for entering the game server.
    /// </summary>
    protected void S2C_NetChangeCode(Pt _info)
    {
        pt_net_chg_code_a10b pt = _info as pt_net_chg_code_a10b;
        if (pt != null)
        {
            gameKey = pt.code;
        }
    }

    /// <summary>
    /// Sends the enter request (0xB001) once the game server's connection is up; gives up when
    /// another connection (the queue server's) is dialled meanwhile.
    /// </summary>
    protected IEnumerator EnterGameWhenConnected()
    {
        while (!NetCenter.Connected && CurConnectServerType == ServerConnectType.GAME)
        {
            yield return null;
        }
        if (CurConnectServerType == ServerConnectType.GAME)
        {
            pt_usr_enter_b001 pt = new pt_usr_enter_b001();
            pt.uid = gameUid;
            pt.key = gameKey;
            NetMsgMng.SendMsg(pt);
        }
    }

    /// <summary>
    /// The player's own data: builds (or renews) the main player manager; the server follows it
    /// with the scene to load (0xB104).
    /// </summary>
    protected void S2C_UserInfo(Pt _info)
    {
        pt_usr_info_b102 pt = _info as pt_usr_info_b102;
        if (pt == null)
        {
            return;
        }
        MainPlayerInfo info = new MainPlayerInfo(pt);
        GameCenter.mainPlayerMng = MainPlayerMng.CreateNew(info);
    }

    protected void S2C_PingBack(Pt _info)
    {
        GameCenter.instance.PingTime = System.DateTime.Now.Ticks / 10000 - GameCenter.instance.PingStartTime;
    }
    #endregion

    /// <summary>
    /// Preview info of the three classes (3, 6, 9) shown on the create screen, at level 1.
    /// </summary>
    public void InitCreatePlayerInfo()
    {
        createPlayerInfoDic.Clear();
        for (int prof = 3; prof <= 9; prof += 3)
        {
            PlayerBaseData data = new PlayerBaseData();
            data.prof = prof;
            data.camp = DefaultCamp;
            data.baseValueDic[ActorBaseTag.Level] = 1;
            createPlayerInfoDic[prof] = new PlayerBaseInfo(data);
        }
    }
}
