/*
 * Keeps the client-side copy of each store's contents, keyed by store ID, and exchanges store
 * messages with the server. When message 53299 arrives, S2C_GetMallList builds a MallMngData from
 * it, replaces or adds that store in mallDic, then raises OnRefreshMallEvent with the store ID.
 * The lookup methods read from that dictionary, and the C2S methods send refresh and buy requests.
 * CreateNew builds or resets the manager; on reuse it unregisters the handler before Init
 * registers it again.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;
using UnityEngine;

/// <summary>
/// 商店数据结构
/// </summary>
public class MallMngData : ActorData
{
    public int mallID;
    public int autoFreshTimes;
    public int freshTimes;
    /// <summary>
    /// Keys are positions in the message's cell_list starting at 0, not cell IDs, so a list of
    /// three cells gives keys 0, 1 and 2.
    /// </summary>
    public Dictionary<int, store_cell_info> mallCellDic = new Dictionary<int, store_cell_info>();
    /// <summary>
    /// Filled the same way from show_cell_list, keyed by list position.
    /// </summary>
    public Dictionary<int, store_cell_info> mallAdvDic = new Dictionary<int, store_cell_info>();

    public MallMngData()
    {
    }

    /// <summary>
    /// Each store message produces a fresh object; S2C_GetMallList swaps it in whole, so no earlier
    /// cells carry over.
    /// </summary>
    public MallMngData(pt_store_info_d033 _info)
    {
        this.mallID = (int)_info.store_id;
        this.autoFreshTimes = (int)_info.auto_fresh_time;
        this.freshTimes = (int)_info.fresh_times;
        for (int i = 0; i < _info.cell_list.Count; i++)
        {
            mallCellDic[i] = _info.cell_list[i];
        }

        for (int i = 0; i < _info.show_cell_list.Count; i++)
        {
            mallAdvDic[i] = _info.show_cell_list[i];
        }
    }
}

public class MallMng
{
    #region 事件

    public Action<bool> openBuyWndUpdate = null;
    public Action<int> OnRefreshMallEvent = null;

    #endregion

    #region 字段

    protected FDictionary mallDic = new FDictionary();

    #endregion

    #region 属性

    public FDictionary MallDic
    {
        get { return mallDic; }
    }

    public MallType curWndType = MallType.GENERALCARGO;

    #endregion

    #region 方法

    /// <summary>
    /// 根据ID获取商城数据
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public MallMngData GetMallDicByMallId(int _id)
    {
        // Returns null for an unknown store ID instead of indexing a missing key.
        if (mallDic.ContainsKey(_id))
            return mallDic[_id] as MallMngData;
        return null;
    }

    public store_cell_info GetStoreCellInfoByItemID(int storeTypeID, int itemId)
    {
        store_cell_info info = null;
        // This reads mallDic without a ContainsKey check; a null or non-MallMngData value skips
        // the search and falls through to the error log.
        MallMngData data = mallDic[storeTypeID] as MallMngData;
        if (data != null)
        {
            // Linear scan matching each cell's config item ID; the first match in enumeration
            // order wins if two cells sell the same item.
            foreach (store_cell_info va in data.mallCellDic.Values)
            {
                StoreCellRef storeCell = ConfigMng.Instance.GetStoreCellRef((int)va.config_id);
                if (storeCell != null && storeCell.itemId == itemId)
                {
                    info = va;
                    break;
                }
            }
        }

        // Both a missing store and a missing item end here with an error log and a null return.
        if (info == null)
        {
            Debug.LogErrorFormat("商店配置有误 找不到商店类型为{0},itemID为{1}的商品", storeTypeID, itemId);
        }

        return info;
    }

    /// <summary>
    /// Reads _time as seconds after the Unix epoch, shifted to local time, at 10,000,000 ticks per
    /// second; 3600 adds 36,000,000,000 ticks, one hour later. The multiply is done in long, so
    /// large int values do not overflow. Only the short time of day is returned, not the date.
    /// </summary>
    public string ToDateTime(int _time)
    {
        DateTime time =
            System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1, 0, 0, 0));
        long lTime = time.Ticks + _time * 10000000L;
        System.DateTime dtime = new System.DateTime(lTime);
        return dtime.ToShortTimeString().ToString();
    }

    /// <summary>
    /// The new instance is returned but not stored on _main here; the caller must keep it.
    /// </summary>
    public static MallMng CreateNew(MainPlayerMng _main)
    {
        if (_main.mallMng == null)
        {
            MallMng _mallMng = new MallMng();
            _mallMng.Init();
            return _mallMng;
        }

        // Unregistering first keeps the reused instance from holding the handler twice after Init
        // runs.
        _main.mallMng.UnRegist();
        _main.mallMng.Init();
        return _main.mallMng;
    }

    private void Init()
    {
        // Init and UnRegist must pass the same message ID and handler for the removal to match.
        MsgHander.Regist(53299, S2C_GetMallList);
    }

    private void UnRegist()
    {
        MsgHander.UnRegist(53299, S2C_GetMallList);
    }

    #endregion

    #region 协议

    #region 协议接收

    protected void S2C_GetMallList(Pt _pt)
    {
        var pt = _pt as pt_store_info_d033;
        if (pt != null)
        {
            MallMngData data = new MallMngData(pt);
            if (mallDic.ContainsKey(data.mallID))
                mallDic[data.mallID] = data;
            else
                mallDic.Add(data.mallID, data);
            // Listeners get the ID of the store that changed and can fetch it with
            // GetMallDicByMallId.
            if (OnRefreshMallEvent != null)
                OnRefreshMallEvent(data.mallID);
        }
    }

    #endregion

    #region 协议发送

    public void C2S_AskRefresh(int _action, int id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() {action = _action, data = (ulong)id});
    }

    public void C2S_BuyItem(int _mallId, int cellsId, int num)
    {
        // Each buy request takes a new sequence number from NetMsgMng.
        NetMsgMng.SendMsg(new pt_store_buy_d034()
        {
            cell_id = (uint)cellsId,
            store_id = (uint)_mallId,
            buy_num = (uint)num,
            seq = NetMsgMng.CreateNewSerializeID()
        });
    }

    #endregion

    #endregion

    #region 子界面数据

    /// <summary>
    /// 界面开启接口
    /// </summary>
    /// <param name="_type"></param>
    public void OpenMallSubWnd(MallType _type)
    {
        // Set before switching windows so the opened window can read the chosen type from
        // curWndType.
        curWndType = _type;
        GameCenter.uIMng.SwitchToUI(GUIType.MALL, SubGUIType.NORMALMALL, GUIType.NONE);
    }

    #endregion
}
