/*
 * Client-side model of the head-icon system. It sends action requests to the server, keeps the
 * head and suit lists the server returns, and answers level, activation and can-upgrade questions
 * for the panels. Replies arrive through handlers registered with MsgHander in Init. Each reply
 * replaces its stored list, raises OnHeadListUpdate or OnSuitListUpdate, and recomputes the
 * HeadIcon red point. The suit-to-heads table is built from the PlayerHeadIconRef config only when
 * a suit reply arrives. Until then GetHeadsBySuit returns null and RefreshRed walks an empty
 * table.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;
using UnityEngine;


/// <summary>
/// 头像系统
/// </summary>
public class HeadSysMng
{
    /// <summary>
    /// Values run on from 11112: GetHeadInfo 11112, RequestHeadLvUp 11113, GetHeadSuitInfo 11114,
    /// RequestSuitActive 11115, RequestSuitLevUp 11116.
    /// </summary>
    private enum NetActon
    {
        GetHeadInfo = 11112,//请求查询玩家拥有的头像
        RequestHeadLvUp,//请求头像升级
        GetHeadSuitInfo,//请求头像套装信息
        RequestSuitActive,//请求激活头像套装
        RequestSuitLevUp,//请求头像套装升级操作
    }

    private bool IsInitLocalData;
    /// <summary>
    /// Keyed by suitid. Each value holds that suit's config heads in table order.
    /// </summary>
    private Dictionary<int, List<PlayerHeadIconRef>> headDictRef = new Dictionary<int, List<PlayerHeadIconRef>>();
    /// <summary>
    /// Replaced whole on each reply. Lookups scan it in order and take the first entry whose id
    /// matches.
    /// </summary>
    private List<head_list> svrHeadList = new List<head_list>();//服务器头像列表
    private List<head_list> svrSuitList = new List<head_list>();//服务器头像套装列表
    public Action OnHeadListUpdate;
    public Action OnSuitListUpdate;

    public HeadSysMng()
    { }
    public static HeadSysMng CreateNew(MainPlayerMng _main)
    {
        // A first instance is returned without being stored here, so the caller assigns it.
        // Otherwise the existing instance drops its handlers before registering them again.
        if (GameCenter.headSysMng == null)
        {
            HeadSysMng inst = new HeadSysMng();
            inst.Init(_main);
            return inst;
        }
        else
        {
            GameCenter.headSysMng.UnRegist();
            GameCenter.headSysMng.Init(_main);
            return GameCenter.headSysMng;
        }
    }

    protected void Init(MainPlayerMng _mng)
    {
        // Each handler casts the packet to its expected type and returns when the cast fails.
        MsgHander.Regist(61536, S2C_HeadLevInfo);
        MsgHander.Regist(61537, S2C_HeadSuitInfo);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(61536, S2C_HeadLevInfo);
        MsgHander.UnRegist(61537, S2C_HeadSuitInfo);
        IsInitLocalData = false;
    }

    /// <summary>
    /// 请求头像系统信息
    /// </summary>
    public void C2S_GetHeadInfo()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)HeadSysMng.NetActon.GetHeadInfo });
    }

    /// <summary>
    /// 请求头像升级
    /// </summary>
    /// <param name="_id"></param>
    public void C2S_HeadLvUp(int _id)
    {
        // The head id travels in the packet's unsigned data field.
        NetMsgMng.SendMsg(new pt_action_int_d003() { action =(int) HeadSysMng.NetActon.RequestHeadLvUp, data = (ulong)_id });
    }

    /// <summary>
    /// 请求头像套装信息
    /// </summary>
    public void C2S_HeadSuitInfo()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)HeadSysMng.NetActon.GetHeadSuitInfo});
    }

    /// <summary>
    /// 激活头像套装
    /// </summary>
    public void C2S_HeadSuitActive(int _id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)HeadSysMng.NetActon.RequestSuitActive, data =(ulong) _id });
    }

    /// <summary>
    /// 头像套装升级
    /// </summary>
    /// <param name="_id"></param>
    public void C2S_HeadSuitLevUp(int _id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)HeadSysMng.NetActon.RequestSuitLevUp, data = (ulong)_id });
    }

    /// <summary>
    /// 返回头像信息
    /// </summary>
    /// <param name="_info"></param>
    protected void S2C_HeadLevInfo(Pt _info)
    {
        pt_head_lev_info_f060 svrMessage = _info as pt_head_lev_info_f060;
        if (svrMessage == null)
        {
            return;
        }
        // Listeners redraw before the red point is recomputed.
        svrHeadList = svrMessage.head_list;
        if (OnHeadListUpdate != null)
            OnHeadListUpdate();
        RefreshRed();
    }

    /// <summary>
    /// 返回头像套装信息
    /// </summary>
    /// <param name="_info"></param>
    protected void S2C_HeadSuitInfo(Pt _info)
    {
        pt_head_suit_info_f061 svrMessage = _info as pt_head_suit_info_f061;
        if (svrMessage == null)
        {
            return;
        }
        svrSuitList = svrMessage.suit_list;
        if (OnSuitListUpdate != null)
            OnSuitListUpdate();

        // On a suit reply, listeners run before the suit table is rebuilt. RefreshRed runs after
        // the rebuild.
        InitLocalData();
        RefreshRed();
    }





    #region 数据部分
    /// <summary>
    /// 客户端静态头像列表
    /// </summary>
    public Dictionary<int, List<PlayerHeadIconRef>> LocalHeadData
    {
        get
        {
            return headDictRef;
        }
    }

    /// <summary>
    /// 初始化客户端本地数据
    /// </summary>
    public void InitLocalData()
    {
        // Cleared first so repeated suit replies do not duplicate heads. Heads A (suit 1), B (suit
        // 2), C (suit 1) give {1: [A, C], 2: [B]}.
        headDictRef.Clear();
        List<PlayerHeadIconRef> all = ConfigMng.Instance.GetPlayerHeadIconRefTable();
        for (int i = 0; i < all.Count; i++)
        {
            PlayerHeadIconRef head = all[i];
            if (headDictRef.ContainsKey(head.suitid))
            {
                List<PlayerHeadIconRef> list = new List<PlayerHeadIconRef>();
                headDictRef.TryGetValue(head.suitid, out list);
                list.Add(head);
            }
            else {
                List<PlayerHeadIconRef> list = new List<PlayerHeadIconRef>();
                list.Add(head);
                headDictRef.Add(head.suitid, list);
            }
        }
    }

    /// <summary>
    /// Clears the HeadIcon red point, then adds it back at the first suit that can be activated or
    /// upgraded, or the first head that can level up. Each suit is checked before its own heads,
    /// and the walk stops at the first hit.
    /// </summary>
    public void RefreshRed() {
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.HeadIcon);
        foreach (KeyValuePair<int, List<PlayerHeadIconRef>> item in headDictRef)
        {
            int suitId = item.Key;
            List<PlayerHeadIconRef> list = item.Value;
            //某套装满足
            if (UpdateSuitUpRed(suitId))
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.HeadIcon);
                return;
            }
            //某头像满足
            for (int i = 0,max9 = list.Count; i < max9; i++)
            {
                if (UpdateHeadUpRed(list[i].id))
                {
                    GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.HeadIcon);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// 判断头像能否升级
    /// </summary>
    /// <param name="headId"></param>
    /// <returns></returns>
    public bool UpdateHeadUpRed(int headId)
    {
        if (!GameCenter.mainPlayerMng.IsOwnThisHead(headId))
        {
            return false;
        }
        int curLv = GetHeadLv(headId);
        HeadLvRef curHeadLvRef = ConfigMng.Instance.GetHeadLvRef(headId, curLv);
        if (curHeadLvRef == null)
        {
            return false;
        }
        int maxLv = curHeadLvRef.maxlv;
        if (curLv >= maxLv)
        {
            return false;
        }
        bool canUp = true;
        for (int i = 0, max = curHeadLvRef.item.Count; i < max; i++)
        {
            ItemValue iv = curHeadLvRef.item[i];
            int packNum = GameCenter.inventoryMng.GetNumberByType(iv.eid);
            if (packNum < iv.count)
            {
                canUp = false;
                break;
            }
        }
        return canUp;
    }

    /// <summary>
    /// 判断套装能否升级
    /// </summary>
    /// <param name="suitId"></param>
    /// <returns></returns>
    public bool UpdateSuitUpRed(int suitId)
    {
        List<PlayerHeadIconRef> heads = GetHeadsBySuit(suitId);
        if (heads == null)
        {
            return false;
        }
        bool canActive = true;
        for (int i = 0, max = heads.Count; i < max; i++)
        {
            int id = heads[i].id;
            //头像未解锁
            if (!GameCenter.mainPlayerMng.IsOwnThisHead(id))
            {
                canActive = false;
                break;
            }
        }
        //未解锁
        if (!canActive)
        {
            return false;
        }
        //套装未激活
        if (canActive&& !SuitIsActive(suitId))
        {
            return true;
        }
        //套装激活了
        int curLv = GetSuitLv(suitId);
        HeadSuitRef curSuitLvRef = ConfigMng.Instance.GetHeadSuitRef(suitId, curLv);
        if (curSuitLvRef == null)
        {
            return false;
        }

        bool canUp = true;
        int maxLv = curSuitLvRef.maxlv;
        if (curLv < maxLv)
        {
            for (int i = 0, max = heads.Count; i < max; i++)
            {
                int headCurLv = this.GetHeadLv(heads[i].id);
                if (headCurLv < curSuitLvRef.headlv)
                {
                    canUp = false;
                    break;
                }
            }
        }
        else {
            return false;
        }
        return canUp;
    }

    /// <summary>
    /// 根据套装Id获得对应的头像列表
    /// </summary>
    /// <param name="suitid"></param>
    public List<PlayerHeadIconRef> GetHeadsBySuit(int suitid)
    {
        // Returns the list stored in the table itself, so callers share it. The result is null for
        // a suit id not in the table.
        if (headDictRef.ContainsKey(suitid))
        {
            List<PlayerHeadIconRef> list = new List<PlayerHeadIconRef>();
            headDictRef.TryGetValue(suitid, out list);
            return list;
        }
        return null;
    }

    /// <summary>
    /// 获得头像套装属性
    /// </summary>
    /// <param name="suitid"></param>
    /// <param name="lv"></param>
    /// <returns></returns>
    public List<AttributePair> GetSuitAttribute(int suitid, int lv)
    {
        HeadSuitRef suitRef = ConfigMng.Instance.GetHeadSuitRef(suitid, lv);
        if (suitRef == null)
        {
            return null;
        }
        // Returns the config row's own attribute list, or null when no row exists for this suit
        // and level.
        return suitRef.attribute;
    }

    /// <summary>
    /// 头像套装是否激活
    /// </summary>
    /// <param name="suitid"></param>
    /// <returns></returns>
    public bool SuitIsActive(int suitid)
    {
        // Active means the suit id appears in the last server suit list; its level is not checked.
        for (int i = 0; i < svrSuitList.Count; i++)
        {
            if (svrSuitList[i].id == suitid)
                return true;
        }
        return false;
    }

    /// <summary>
    /// 头像套装等级
    /// </summary>
    /// <param name="suitid"></param>
    /// <returns></returns>
    public int GetSuitLv(int suitid)
    {
        // 0 for a suit absent from the server list, which is the same case SuitIsActive reports as
        // inactive.
        for (int i = 0; i < svrSuitList.Count; i++)
        {
            if (svrSuitList[i].id == suitid)
                return (int)svrSuitList[i].lev;
        }
        return 0;
    }

    /// <summary>
    /// 获取头像等级
    /// </summary>
    /// <param name="headid"></param>
    /// <returns></returns>
    public int GetHeadLv(int headid)
    {
        // 0 for a head absent from the server list.
        for (int i = 0; i < svrHeadList.Count; i++)
        {
            if (svrHeadList[i].id == headid)
                return (int)svrHeadList[i].lev;
        }
        return 0;
    }
    #endregion
}
