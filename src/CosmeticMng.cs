/*
 * Keeps one CosmeticInfo per fashion item from d146 messages and tracks which one is worn. Each
 * message entry either updates an existing info or creates a new one, then sets or clears
 * curWearCosInfo from its IsWear flag. CreateNew empties the dictionary and the worn item before
 * registering again.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 时装管理(当前穿着的时装)
/// </summary>
public class CosmeticMng
{
    protected Dictionary<int, CosmeticInfo> cosmeticDic = new Dictionary<int, CosmeticInfo>();
    protected CosmeticInfo curWearCosInfo = null;

    /// <summary>
    /// 当前穿着的时装,没有穿时为null
    /// </summary>
    public CosmeticInfo CurWearCosInfo
    {
        get { return curWearCosInfo; }
    }

    public static CosmeticMng CreateNew(MainPlayerMng _main)
    {
        if (_main.cosmeticMng == null)
        {
            CosmeticMng cosmeticMng = new CosmeticMng();
            cosmeticMng.Init();
            return cosmeticMng;
        }
        _main.cosmeticMng.UnRegist();
        _main.cosmeticMng.Init();
        return _main.cosmeticMng;
    }

    protected void Init()
    {
        //53574 d146 时装信息
        MsgHander.Regist(0xD146, S2C_GetCosmetic);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD146, S2C_GetCosmetic);
        cosmeticDic.Clear();
        curWearCosInfo = null;
    }

    protected void S2C_GetCosmetic(Pt _pt)
    {
        pt_item_model_clothes_d146 pt = _pt as pt_item_model_clothes_d146;
        if (pt == null)
        {
            return;
        }
        for (int i = 0; i < pt.item_model_clothes.Count; i++)
        {
            item_model_clothes data = pt.item_model_clothes[i];
            // Null entries in the message are skipped without affecting the others.
            if (data == null)
            {
                continue;
            }
            CosmeticInfo info = null;
            if (cosmeticDic.TryGetValue((int)data.type, out info))
            {
                info.UpdateCosmetic(data);
            }
            else
            {
                info = new CosmeticInfo(new CosmeticData(data));
                cosmeticDic[info.ConfigID] = info;
            }
            // Entries are applied in message order, so if two report IsWear, the later one wins.
            // An unworn entry clears the worn slot only when it was the worn item.
            if (info.IsWear)
            {
                curWearCosInfo = info;
            }
            else if (curWearCosInfo == info)
            {
                curWearCosInfo = null;
            }
        }
    }
}
