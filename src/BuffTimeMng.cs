/*
 * Keeps the list of active item buffs that the 0xF012 message sends and raises
 * OntBuffTimeInfoEvent after each replacement. CreateNew reuses an existing manager by
 * unregistering and registering again, and Init clears the list. C2S_AskBuffState asks the server
 * to send the list again.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 道具buff(经验药水等)剩余时间管理
/// </summary>
public class BuffTimeMng
{
    /// <summary>
    /// buff数据更新
    /// </summary>
    public Action OntBuffTimeInfoEvent;

    protected List<buff_list> buffList = new List<buff_list>();

    /// <summary>
    /// 当前生效的道具buff
    /// </summary>
    public List<buff_list> GetBuffList
    {
        get { return buffList; }
    }

    public static BuffTimeMng CreateNew(MainPlayerMng _main)
    {
        if (_main.buffTimeMng == null)
        {
            BuffTimeMng buffTimeMng = new BuffTimeMng();
            // The caller stores this new instance; on later calls the existing one is returned
            // after its handler is removed and added again.
            buffTimeMng.Init();
            return buffTimeMng;
        }
        _main.buffTimeMng.UnRegist();
        _main.buffTimeMng.Init();
        return _main.buffTimeMng;
    }

    protected void Init()
    {
        //61458 f012 药水buff信息
        MsgHander.Regist(0xF012, S2C_GotBuffInfo);
        buffList.Clear();
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xF012, S2C_GotBuffInfo);
    }

    protected void S2C_GotBuffInfo(Pt _info)
    {
        pt_medicine_f012 pt = _info as pt_medicine_f012;
        if (pt != null)
        {
            // Each message replaces the whole list instead of merging into it.
            buffList.Clear();
            buffList.AddRange(pt.buff);
            if (OntBuffTimeInfoEvent != null)
            {
                OntBuffTimeInfoEvent();
            }
        }
    }

    /// <summary>
    /// 请求道具buff状态
    /// </summary>
    public void C2S_AskBuffState()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 20003;
        NetMsgMng.SendMsg(msg);
    }
}
