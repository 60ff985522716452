/*
 * Keeps the player's gems keyed by config id. Server message 0xD103 fills them: it creates a
 * GemInfo the first time an id appears, then sets its level and experience. After each message it
 * raises OnUpdateGem, and it also raises OnUpdateLvGem if an already unlocked gem gained a level.
 * CreateNew both creates and resets the instance, so the handler is registered once. Requests go
 * out as numbered action messages. C2S_GemUp first saves the gem's level and property value, so
 * the UI can compare them with the values after the update.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 宝石（水晶）镶嵌管理
/// </summary>
public class GemMng
{
    /// <summary>
    /// 服务器发来的宝石，键为宝石配置id
    /// </summary>
    protected Dictionary<int, GemInfo> gemDictionary = new Dictionary<int, GemInfo>();
    public Dictionary<int, GemInfo> GemDictionary
    {
        get { return gemDictionary; }
    }

    /// <summary>
    /// 镶嵌界面当前选中的宝石
    /// </summary>
    public GemInfo curSelectGem;

    /// <summary>
    /// 宝石数据更新
    /// </summary>
    public Action OnUpdateGem;
    /// <summary>
    /// 已解锁宝石升级成功
    /// </summary>
    public Action OnUpdateLvGem;

    /// <summary>
    /// Only C2S_GemUp sets these two fields, and UnRegist clears them to 0.
    /// </summary>
    protected int oldLvVal;
    protected int oldAttrVal;
    /// <summary>
    /// 升级前的等级（发送升级请求时记下）
    /// </summary>
    public int GetoldLvVal
    {
        get { return oldLvVal; }
    }
    /// <summary>
    /// 升级前的属性值
    /// </summary>
    public int GetoldAttrVal
    {
        get { return oldAttrVal; }
    }

    /// <summary>
    /// The ref parameter lets the caller's field be filled on the first call. Later calls reset and
    /// reuse the same object.
    /// </summary>
    public static GemMng CreateNew(ref GemMng _gemMng)
    {
        if (_gemMng == null)
        {
            _gemMng = new GemMng();
            _gemMng.Init();
            return _gemMng;
        }
        // The handler is unregistered and the state cleared before Init registers again, so a
        // reused instance never holds the handler twice or keeps old gems.
        _gemMng.UnRegist();
        _gemMng.Init();
        return _gemMng;
    }

    protected void Init()
    {
        MsgHander.Regist(0xD103, S2C_GemUpdate);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD103, S2C_GemUpdate);
        gemDictionary.Clear();
        curSelectGem = null;
        oldLvVal = 0;
        oldAttrVal = 0;
    }

    /// <summary>
    /// 前一颗（同孔位、排序减一）宝石已达本宝石的开孔等级
    /// </summary>
    public bool JugeAdvanceGemIsOpen(GemInfo _info)
    {
        if (_info == null) return false;
        // Takes the config gems of this gem's socket. The first one whose order is one less
        // decides the result; with no such row, for example at Order 1, the result is false.
        List<DiamondRef> list = ConfigMng.Instance.GetLevDiamondList(_info.Postion);
        if (list == null) return false;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].order == _info.Order - 1)
            {
                // Example: a gem with Order 3 and OpenLv 5 passes when the Order 2 gem is at LV 5
                // or more. It fails at LV 4, or when that gem was never received.
                return gemDictionary.ContainsKey(list[i].id) && gemDictionary[list[i].id].LV >= _info.OpenLv;
            }
        }
        return false;
    }

    /// <summary>
    /// 该装备部位已解锁的宝石，按排序
    /// </summary>
    public List<DiamondServerData> GetDiamondDataAlongSlot(EquipSlot _slot)
    {
        List<DiamondServerData> result = new List<DiamondServerData>();
        List<DiamondRef> list = ConfigMng.Instance.GetLevDiamondList((int)_slot);
        if (list == null) return result;
        // The copy is sorted so the config list itself keeps its order.
        List<DiamondRef> sorted = new List<DiamondRef>(list);
        sorted.Sort((a, b) => a.order.CompareTo(b.order));
        for (int i = 0; i < sorted.Count; i++)
        {
            // Gems never received and locked gems (LV 0) are left out.
            if (gemDictionary.ContainsKey(sorted[i].id) && gemDictionary[sorted[i].id].LV > 0)
            {
                result.Add(new DiamondServerData(sorted[i].id, gemDictionary[sorted[i].id].LV));
            }
        }
        return result;
    }

    #region S2C
    /// <summary>
    /// 宝石更新（登录时全部，之后为改变的宝石）
    /// </summary>
    protected void S2C_GemUpdate(Pt _pt)
    {
        pt_return_gem_update_d103 pt = _pt as pt_return_gem_update_d103;
        if (pt == null) return;
        bool lvUp = false;
        for (int i = 0; i < pt.gem_list.Count; i++)
        {
            gem_list data = pt.gem_list[i];
            int id = (int)data.gem_id;
            if (!gemDictionary.ContainsKey(id))
            {
                gemDictionary[id] = new GemInfo(id);
            }
            GemInfo info = gemDictionary[id];
            // Only a gem that was already unlocked counts. Going from LV 0 to 1 does not set lvUp,
            // but going from 2 to 3 does.
            if (info.LV > 0 && (int)data.gem_lev > info.LV) lvUp = true;
            info.Update((int)data.gem_lev, (int)data.gem_exp);
        }
        // Raised once per message, after all entries are applied, even when gem_list is empty.
        if (OnUpdateGem != null)
            OnUpdateGem();
        if (lvUp && OnUpdateLvGem != null)
            OnUpdateLvGem();
    }
    #endregion

    #region C2S
    public void C2S_GemReq()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 16001 });
    }

    /// <summary>
    /// 开孔（解锁宝石）
    /// </summary>
    public void C2S_GemAdd(int _gemID)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 16002, data = (ulong)_gemID });
    }

    /// <summary>
    /// 用材料_itemID升级宝石（_num原样发给服务器，镶嵌界面传0）
    /// </summary>
    public void C2S_GemUp(GemInfo _gem, int _itemID, int _num)
    {
        if (_gem == null) return;
        // Saved before sending. If the reply changes nothing, these still hold the same values.
        oldLvVal = _gem.LV;
        oldAttrVal = _gem.PropertyValue;
        NetMsgMng.SendMsg(new pt_action_tri_int_f025() { action = 16003, data_One = (ulong)_gem.ID, data_Two = (ulong)_itemID, data_Three = (ulong)_num });
    }

    /// <summary>
    /// 宝石兑换：兑换配置id与数量
    /// </summary>
    public void C2S_GemExchange(int _exchangeID, int _num)
    {
        NetMsgMng.SendMsg(new pt_action_two_int_d012() { action = 16004, data_One = (ulong)_exchangeID, data_Two = (ulong)_num });
    }
    #endregion
}
