/*
 * Sends peak-point requests to the server. CreateNew returns the GameCenter instance when one
 * exists, so a second manager is not built.
 */
using st.net.NetBase;

/// <summary>
/// 巅峰属性点：加点与查询。服务器以传说等级属性（pt_legendary_level_info_f068）回复，由LegendaryLevelMng接收
/// </summary>
public class PeakLevelMng
{
    public static PeakLevelMng CreateNew()
    {
        if (GameCenter.peakLevelMng == null)
        {
            return new PeakLevelMng();
        }
        return GameCenter.peakLevelMng;
    }

    public void C2S_AskAllPeakPoint()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 16031 });
    }

    /// <summary>
    /// 给一种属性加一点
    /// </summary>
    public void C2S_AddPeakPoint(int _attrID)
    {
        // The attribute id goes to the server as the action's data field.
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 16032, data = (ulong)_attrID });
    }
}
