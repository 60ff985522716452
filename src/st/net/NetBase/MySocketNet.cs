using System;
using System.Net.Sockets;
using System.Collections;
using ArrayList = System.Collections.ArrayList;

/// <summary>
/// 消息委托事件
/// </summary>
/// 
namespace st.net.NetBase
{
    /// <summary>
    /// Same shape as System.EventHandler.
    /// </summary>
    public delegate void NetEventHandler(object sender, System.EventArgs e);
    /// <summary>
    /// Each handler receives the connection along with the message, so one handler can serve
    /// several connections.
    /// </summary>
    public delegate void CommandDelegate(MySocketNet mynet, Pt pt);
}
