/*
 * Keeps ranking lists received from the server, keyed by list type, plus the player's own place in
 * the most recently requested list. C2S_RequestRankDate records the requested type and clears the
 * place. The d40e handler rebuilds that type's list, fills in the place only when the reply's type
 * matches the requested one, then raises OnRankListUpdate. CreateNew reuses an existing GameCenter
 * instance: UnRegist clears all state before Init registers the handler again.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 排行榜
/// </summary>
public class RankingMng
{
    /// <summary>
    /// 收到排行榜数据
    /// </summary>
    public Action OnRankListUpdate;

    /// <summary>
    /// 各类型的排行榜,key为(int)RankingDataType
    /// </summary>
    public Dictionary<int, List<RankingInfo>> rankDic = new Dictionary<int, List<RankingInfo>>();

    /// <summary>
    /// 打开排行榜窗口时选中的页签和榜单
    /// </summary>
    public RankingButtonType rankingButtonType = RankingButtonType.Fight;
    public RankingDataType rankingDataType = RankingDataType.WorldFight;

    protected int ranklistID = 0;
    protected int myRanking = 0;

    /// <summary>
    /// 最近请求的榜单(rankDic的key)
    /// </summary>
    public int RanklistID
    {
        get { return ranklistID; }
    }

    /// <summary>
    /// 自己在最近请求的榜单中的名次,0为未上榜
    /// </summary>
    public int MyRanking
    {
        get { return myRanking; }
    }

    /// <summary>
    /// When GameCenter already holds a manager, UnRegist runs before Init so the d40e handler is
    /// not registered twice.
    /// </summary>
    public static RankingMng CreateNew()
    {
        if (GameCenter.rankingMng == null)
        {
            RankingMng rankingMng = new RankingMng();
            rankingMng.Init();
            return rankingMng;
        }
        GameCenter.rankingMng.UnRegist();
        GameCenter.rankingMng.Init();
        return GameCenter.rankingMng;
    }

    protected void Init()
    {
        //54286 d40e 排行榜数据
        MsgHander.Regist(0xD40E, S2C_GotRankList);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD40E, S2C_GotRankList);
        rankDic.Clear();
        ranklistID = 0;
        myRanking = 0;
        rankingButtonType = RankingButtonType.Fight;
        rankingDataType = RankingDataType.WorldFight;
    }

    /// <summary>
    /// Each reply replaces the whole list for its type. Example: after requesting WorldFight, a
    /// reply for another type is stored under its own key but leaves MyRanking untouched.
    /// </summary>
    protected void S2C_GotRankList(Pt _info)
    {
        pt_rank_list_d40e pt = _info as pt_rank_list_d40e;
        if (pt != null)
        {
            RankingDataType type = (RankingDataType)pt.type;
            List<RankingInfo> list = new List<RankingInfo>();
            for (int i = 0; i < pt.list.Count; i++)
            {
                list.Add(new RankingInfo(pt.list[i], type));
            }
            rankDic[(int)pt.type] = list;
            if ((int)pt.type == ranklistID)
            {
                myRanking = (int)pt.my_rank;
            }
            if (OnRankListUpdate != null)
            {
                OnRankListUpdate();
            }
        }
    }

    /// <summary>
    /// 打开排行榜窗口并选中指定页签和榜单
    /// </summary>
    public void OpenRankingWndByType(RankingButtonType _buttonType, RankingDataType _dataType)
    {
        rankingButtonType = _buttonType;
        rankingDataType = _dataType;
        GameCenter.uIMng.SwitchToUI(GUIType.RANKING);
    }

    /// <summary>
    /// 请求某类型的排行榜
    /// </summary>
    public void C2S_RequestRankDate(RankingDataType _type)
    {
        // MyRanking is zeroed here so it reads as off-list until a reply of the matching type
        // arrives.
        ranklistID = (int)_type;
        myRanking = 0;
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = 20013;
        msg.data = (ulong)_type;
        NetMsgMng.SendMsg(msg);
    }
}
