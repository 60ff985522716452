/*
 * Holds the world map's regions by id and sends the teleport request. CreateNew reuses an existing
 * manager but empties its regions, so AllMapAdd must run again to fill them from config. AllMapAdd
 * then raises UpdateLargeMap for the UI.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 大地图（世界地图）
/// </summary>
public class LargeMapMng
{
    protected Dictionary<int, LargeMapInfo> largeMapDic = new Dictionary<int, LargeMapInfo>();
    /// <summary>
    /// 大地图区域，键为区域id（从1开始）
    /// </summary>
    public Dictionary<int, LargeMapInfo> LargeMapDic
    {
        get { return largeMapDic; }
    }

    public Action UpdateLargeMap;

    public static LargeMapMng CreateNew(MainPlayerMng _main)
    {
        if (_main.largeMapMng == null)
        {
            return new LargeMapMng();
        }
        _main.largeMapMng.largeMapDic.Clear();
        return _main.largeMapMng;
    }

    /// <summary>
    /// 用配置填全部区域，然后通知界面
    /// </summary>
    public void AllMapAdd()
    {
        List<BigMapRef> list = ConfigMng.Instance.GetAllLargeMap();
        for (int i = 0; i < list.Count; i++)
        {
            // Null rows and ids already present are skipped, so calling AllMapAdd twice keeps the
            // first entry for each id.
            if (list[i] != null && !largeMapDic.ContainsKey(list[i].id))
            {
                largeMapDic[list[i].id] = new LargeMapInfo(list[i]);
            }
        }
        if (UpdateLargeMap != null)
            UpdateLargeMap();
    }

    /// <summary>
    /// 传送到区域_mapID（服务器扣传送消耗并切场景）
    /// </summary>
    public void C2S_AskFlyMapPoint(int _mapID)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 16051, data = (ulong)_mapID });
    }
}
