/*
 * Keeps the latest investment-plan message from the server and answers whether the plan is open
 * now. CreateNew builds a manager, or re-registers the existing GameCenter one and drops its
 * stored info. Init hooks the 0xF064 handler, which stores each message of the right type.
 * C2S_RequestInvestmentInfo sends the action that asks for the info.
 */
using System;
using st.net.NetBase;

/// <summary>
/// GM活动(投资计划)
/// </summary>
public class GMActivityMng
{
    protected pt_return_investment_info_f064 investmentInfo = null;

    /// <summary>
    /// 投资计划活动是否在开启时间内
    /// </summary>
    public bool InvestmentIsOpen
    {
        get
        {
            // Until a message arrives, the plan counts as closed.
            if (investmentInfo == null)
            {
                return false;
            }
            int now = GameCenter.mainPlayerMng.CurTime;
            // The start is inclusive and the end exclusive. With a start of 100 and an end of 200,
            // time 200 already counts as closed.
            return investmentInfo.startTime <= now && now < investmentInfo.endTime;
        }
    }

    public static GMActivityMng CreateNew()
    {
        if (GameCenter.gmActivityMng == null)
        {
            GMActivityMng gmActivityMng = new GMActivityMng();
            gmActivityMng.Init();
            return gmActivityMng;
        }
        // UnRegist also clears the stored info, so InvestmentIsOpen is false until a new message
        // arrives.
        GameCenter.gmActivityMng.UnRegist();
        GameCenter.gmActivityMng.Init();
        return GameCenter.gmActivityMng;
    }

    protected void Init()
    {
        //61540 f064 投资计划信息
        MsgHander.Regist(0xF064, S2C_GotInvestmentInfo);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xF064, S2C_GotInvestmentInfo);
        investmentInfo = null;
    }

    protected void S2C_GotInvestmentInfo(Pt _info)
    {
        pt_return_investment_info_f064 pt = _info as pt_return_investment_info_f064;
        // A message of any other type is ignored and the earlier info is kept.
        if (pt != null)
        {
            investmentInfo = pt;
        }
    }

    /// <summary>
    /// 请求投资计划信息
    /// </summary>
    public void C2S_RequestInvestmentInfo()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 20009;
        NetMsgMng.SendMsg(msg);
    }
}
