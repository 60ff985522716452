/*
 * Keeps the line list of the current scene from the 0xD145 message, wrapping each entry in
 * ChangeLineInfo, and raises OnLineInfoUpdate after each rebuild. CreateNew reuses an existing
 * manager by unregistering, clearing and registering again. C2S_RequestFlyLine sends the chosen
 * line id.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 跨线转换(分线)管理
/// </summary>
public class ChangeLineMng
{
    /// <summary>
    /// 线路列表更新
    /// </summary>
    public Action OnLineInfoUpdate;

    /// <summary>
    /// 当前场景的线路列表
    /// </summary>
    public List<ChangeLineInfo> lineInfoList = new List<ChangeLineInfo>();

    public static ChangeLineMng CreateNew(MainPlayerMng _main)
    {
        if (_main.changeLineMng == null)
        {
            ChangeLineMng changeLineMng = new ChangeLineMng();
            changeLineMng.Init();
            return changeLineMng;
        }
        // Unregistering first keeps the handler from being added twice; the list is emptied too.
        _main.changeLineMng.UnRegist();
        _main.changeLineMng.Init();
        return _main.changeLineMng;
    }

    protected void Init()
    {
        //53573 d145 场景分线信息
        MsgHander.Regist(0xD145, S2C_GotLineInfo);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD145, S2C_GotLineInfo);
        lineInfoList.Clear();
    }

    protected void S2C_GotLineInfo(Pt _info)
    {
        pt_scene_branching_info_d145 pt = _info as pt_scene_branching_info_d145;
        if (pt != null)
        {
            // The list is rebuilt in full from each message, in the server's order.
            lineInfoList.Clear();
            for (int i = 0; i < pt.scene_branching_info.Count; i++)
            {
                lineInfoList.Add(new ChangeLineInfo(pt.scene_branching_info[i]));
            }
            if (OnLineInfoUpdate != null)
            {
                OnLineInfoUpdate();
            }
        }
    }

    /// <summary>
    /// 请求切换到指定线路
    /// </summary>
    public void C2S_RequestFlyLine(int _lineID)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = 20004;
        msg.data = (ulong)_lineID;
        NetMsgMng.SendMsg(msg);
    }
}
