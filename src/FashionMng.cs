/*
 * Keeps the player's outfit state in step with the server. Init registers S2C_GetCosmetic for
 * message 53574, and each valid d146 packet updates fashionDic (owned outfits), curWearCosInfo
 * (the worn one) and the two event hooks. After each packet the cosmetic config table is walked
 * for the player's profession: allActiveDic collects every matching outfit, noActiveDic the ones
 * not owned, and FashionTip then sets or clears the Fashion red point. The C2S methods only send
 * requests. Reusing an instance through CreateNew unregisters it before registering again.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;
using UnityEngine;

public class FashionMng
{
    #region StrongerFashrionStructure
    protected FashionInfo curWearCosInfo = null;
    private FashionInfo curInfo = null;
    #endregion

    #region GetAndSetter
    protected FDictionary fashionDic = new FDictionary();
    protected FDictionary noActiveDic = new FDictionary();
    protected FDictionary allActiveDic = new FDictionary();

    public FDictionary FashionDic { get { return fashionDic; } }
    public FDictionary NoActiveDic { get { return noActiveDic; } }
    public FDictionary AllActiveDic { get { return allActiveDic; } }
    public FashionInfo CurWearCosInfo { get { return curWearCosInfo; } }
    public FashionInfo CurInfo { get { return curInfo; } }
    #endregion

    #region Function
    /// <summary>
    /// Returns null for a null MainPlayerMng. A fresh instance is returned without being assigned
    /// to main.fashionMng here.
    /// </summary>
    public static FashionMng CreateNew(MainPlayerMng main)
    {
        if (main == null)
        {
            Debug.LogError("MainPlayerMng 为空");
            return null;
        }

        if (main.fashionMng == null)
        {
            FashionMng result = new FashionMng();
            result.Init(main);
            return result;
        }
        else
        {
            // UnRegist must run before Init on a reused instance, or the packet handler and the
            // OnBaseUpdate delegate would be attached twice. It also clears curWearCosInfo and
            // fashionDic, but leaves noActiveDic and allActiveDic as they are.
            main.fashionMng.UnRegist(main);
            main.fashionMng.Init(main);
            return main.fashionMng;
        }
    }
    protected void Init(MainPlayerMng _main)
    {
        // This id must match the one in UnRegist, or the old handler stays registered.
        MsgHander.Regist(53574, S2C_GetCosmetic);

        _main.MainPlayerInfo.OnBaseUpdate += CheckRedTip;
    }
    protected void UnRegist(MainPlayerMng _main)
    {
        MsgHander.UnRegist(53574, S2C_GetCosmetic);

        curWearCosInfo = null;
        _main.MainPlayerInfo.OnBaseUpdate -= CheckRedTip;
        fashionDic.Clear();
    }

    protected void S2C_GetCosmetic(Pt _pt)
    {
        // A packet of any other type casts to null and only logs an error in the else branch.
        pt_item_model_clothes_d146 cosmeticInfo = _pt as pt_item_model_clothes_d146;

        if (cosmeticInfo != null)
        {
            bool isHaveFashionWear = false;
            FashionInfo fashionInfo = null;

            for (int i = 0; i < cosmeticInfo.item_model_clothes.Count; i++)
            {
                if (cosmeticInfo.item_model_clothes[i] == null)
                {
                    Debug.LogError("时装模块,d146协议 带有空数据");
                    continue;
                }

                //T是否拥有该时装(混合时装)
                if (!fashionDic.ContainsKey((int)cosmeticInfo.item_model_clothes[i].type))
                {
                    //新的时装
                    FashionData fashionData = new FashionData(cosmeticInfo.item_model_clothes[i]);
                    fashionInfo = new FashionInfo(fashionData);

                    fashionDic.Add(fashionData.configID, fashionInfo);
                }
                else
                {
                    fashionInfo = fashionDic[(int)cosmeticInfo.item_model_clothes[i].type] as FashionInfo;
                    fashionInfo.UpdateFashion(cosmeticInfo.item_model_clothes[i]);
                }

                //记录下穿着的混合时装
                if (fashionInfo != curWearCosInfo && fashionInfo.isWear)
                {
                    curWearCosInfo = fashionInfo;

                    if (OnChangeFashionEvent != null)
                    {
                        OnChangeFashionEvent();
                    }
                }

                if (fashionInfo.isWear)
                {
                    isHaveFashionWear = true;
                }
            }

            // The decision uses only this packet's entries. A packet with no worn entry clears the
            // worn outfit, and fires the change event only if one was set before.
            if (!isHaveFashionWear)
            {
                if (curWearCosInfo != null)
                {
                    curWearCosInfo = null;

                    if (OnChangeFashionEvent != null)
                    {
                        OnChangeFashionEvent();
                    }
                }

                curWearCosInfo = null;
            }

            // Fires before noActiveDic and allActiveDic are rebuilt below, so listeners that read
            // those dictionaries see their state from before this packet.
            if (OnGetFashionEvent != null)
            {
                OnGetFashionEvent();
            }

            #region NotActive
            dic = ConfigMng.Instance.GetCosmeticRefTable();
            if (dic != null)
            {
                foreach (int key in dic.Keys)
                {
                    DressConfigRef dressConfigRef = dic[key] as DressConfigRef;

                    //表示该时装不属于本职业
                    if (dressConfigRef.prof != GameCenter.mainPlayerMng.MainPlayerInfo.Prof)
                    {
                        continue;
                    }

                    // Entries are added once per id and never removed, so allActiveDic ends up
                    // holding every outfit for this profession.
                    if (!allActiveDic.ContainsKey(dressConfigRef.id))
                    {
                        FashionData fashionData = new FashionData(dressConfigRef);
                        allActiveInfo = new FashionInfo(fashionData);

                        allActiveDic.Add(dressConfigRef.id, allActiveInfo);
                    }

                    //从未拥有的时装字典移除
                    if (fashionDic.ContainsKey(dressConfigRef.id))
                    {
                        noActiveDic.Remove(dressConfigRef.id);
                        continue;
                    }

                    //不拥有时装
                    if (!noActiveDic.ContainsKey(dressConfigRef.id))
                    {
                        FashionData fashionData = new FashionData(dressConfigRef);
                        NoActiveInfo = new FashionInfo(fashionData);

                        noActiveDic.Add(dressConfigRef.id, NoActiveInfo);
                    }
                }
            }
            #endregion

            FashionTip();
        }
        else
        {
            Debug.LogError("获取时装信息的协议：d146 异常");
        }
    }

    #region Operations
    //询问自己时装数据
    public void C2S_AskAllCosmetic()
    {
        NetMsgMng.SendMsg(new pt_action_d002 { action = (int)FashionEventActionType.ASKALLCOSMETIC });
    }
    //请求穿上时装
    public void C2S_AskWear(int _id)
    {

        NetMsgMng.SendMsg(new pt_action_int_d003 { action = (int)FashionEventActionType.ASKWEAR, data = (ulong)_id });
    }
    //请求升级时装
    public void C2S_AskUpgrade(int _id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003 { action = (int)FashionEventActionType.ASKUPGRADE, data = (ulong)_id });
    }
    //请求激活时装
    public void C2S_AskActive(int _id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003
        {
            action = (int)FashionEventActionType.ACTIVE,
            data = (ulong)_id,
        });
    }
    //请求脱掉时装
    public void C2S_AskTakeOff(int _id)
    {

        Utils.DebugLog("申请脱下时装");
        NetMsgMng.SendMsg(new pt_action_d002 { action = (int)FashionEventActionType.ASKTAKEOFF });
    }
    #endregion


    public enum FashionEventActionType
    {
        ASKALLCOSMETIC = 1203,
        ASKWEAR = 1204,
        ASKUPGRADE = 1205,
        ASKTAKEOFF = 1206,

        ACTIVE = 12005,
    }

    public Action OnGetFashionEvent;
    public Action OnChangeFashionEvent;
    public Action<int> OnPreviewFashionEvent;

    /// <summary>
    /// Calls FashionTip only when the tag's integer value lies in 71001..71054 inclusive. A tag of
    /// 71010 matches once and triggers one call; 70000 triggers none.
    /// </summary>
    protected void CheckRedTip(ActorBaseTag _tag, int _value, bool _state)
    {
        for (int i = 71001; i <= 71054; i++)
        {
            if ((ActorBaseTag)i == _tag)
            {
                FashionTip();
            }
        }
    }

    /// <summary>
    /// Scratch fields: dic holds the last config table read by S2C_GetCosmetic, and the two
    /// FashionInfo fields hold the last entry created there.
    /// </summary>
    FDictionary dic = null;
    FashionInfo NoActiveInfo = null;
    FashionInfo allActiveInfo = null;

    /// <summary>
    /// Adds the Fashion red point and returns on the first outfit of this profession that is in
    /// NoActiveDic, has CanActive above zero, is not IsActive, and whose function is open. If none
    /// qualifies, it removes the red point. It reads through GameCenter.fashionMng, not this, so it
    /// relies on this instance being the one stored there.
    /// </summary>
    public void FashionTip()
    {
        FDictionary fashionRef = ConfigMng.Instance.GetCosmeticRefTable();

        foreach (int key in fashionRef.Keys)
        {
            DressConfigRef dressConfigRef = fashionRef[key] as DressConfigRef;

            //表示该时装不属于本职业
            if (dressConfigRef.prof != GameCenter.mainPlayerMng.MainPlayerInfo.Prof)
            {
                continue;
            }

            //是否拥有未激活的时装
            if (GameCenter.fashionMng.NoActiveDic.ContainsKey(dressConfigRef.id))
            {
                FashionInfo fashionInfo = GameCenter.fashionMng.NoActiveDic[dressConfigRef.id] as FashionInfo;

                if (fashionInfo.CanActive > 0 && !fashionInfo.IsActive && GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.Fishion))
                {
                    GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.Fashion);
                    return;
                }
            }
        }

        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.Fashion);
    }
    #endregion
}
