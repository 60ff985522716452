/*
 * Holds one cosmetic's server state and pairs it with its config row. CosmeticData is built from
 * an item_model_clothes message. CosmeticInfo stores that data in the inherited od field through
 * serverData. UpdateCosmetic overwrites the flags and level from a later message, rebuilds the
 * property lists, then raises OnChangeEvent. Most config readers go through CosmeticRef, which
 * looks the row up again on every access.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CosmeticData : ActorData
{
    public int configID;
    public bool isActive;
    public bool isWear;
    public int cosmeticLv;

    public CosmeticData() {}

    public CosmeticData(st.net.NetBase.item_model_clothes _info)
    {
        configID = (int)_info.type;
        // State 0 means not active and 2 means active and worn; any other nonzero value means
        // active but not worn, so isWear is only true when isActive is.
        isActive = _info.state != 0;
        isWear = _info.state == 2;
        cosmeticLv = (int)_info.lev;
    }
}

public class CosmeticInfo : ActorInfo
{
    public Action OnChangeEvent;
    
    protected DressConfigRef cosmeticRef;
    
    protected List<TitlesProp> propList = new List<TitlesProp>();
    protected List<TitlesProp> nextPropList = new List<TitlesProp>();

    public CosmeticInfo(CosmeticData _data) 
    {
        serverData = _data;
        UpdateProp();
    }

    protected CosmeticData serverData 
    { 
        get { return od as CosmeticData; } 
        set { od = value; } 
    }

    public void UpdateCosmetic(st.net.NetBase.item_model_clothes _data)
    {
        // configID keeps the value set at construction; only the state and level change here.
        serverData.isActive = _data.state != 0;
        serverData.isWear = _data.state == 2;
        serverData.cosmeticLv = (int)_data.lev;
        
        UpdateProp();
        
        if(OnChangeEvent != null) OnChangeEvent();
    }

    public DressConfigRef CosmeticRef
    {  
        get
        {
            cosmeticRef = ConfigMng.Instance.GetCosmeticRef(serverData.configID);
            // Logs an error naming the missing config ID, then still returns null, so callers must
            // handle a null row.
            if(cosmeticRef == null) Debug.LogError("找不到ID为：" + serverData.configID + "的时装数据，请检查时装表，策划配表负责：王明");
            return cosmeticRef;
        }
    }

    public int ConfigID { get { return serverData == null ? 0 : serverData.configID; } }
    /// <summary>
    /// Reads the cosmeticRef field as last refreshed by the CosmeticRef getter, which the
    /// constructor's UpdateProp call has already run.
    /// </summary>
    public int ItemId { get { return cosmeticRef == null ? 0 : cosmeticRef.dressItem; } }
    public bool IsActive { get { return serverData == null ? false : serverData.isActive; } }
    public bool IsWear { get { return serverData == null ? false : serverData.isWear; } }
    public int CurLevel { get { return serverData == null ? 0 : serverData.cosmeticLv; } }
    public string CosName { get { return CosmeticRef == null ? string.Empty : CosmeticRef.dressName; } }
    public List<int> EquipList { get { return CosmeticRef.dressEquip; } }

    public List<TitlesProp> PropList { get { return propList; } }
    public List<TitlesProp> NextPropList { get { return nextPropList; } }

    //属性处理
    protected void UpdateProp()
    {
        propList.Clear();
        nextPropList.Clear();
        if (CosmeticRef == null) return;

        // Each base property yields two separate TitlesProp objects with the same tag and value,
        // so nextPropList matches propList entry for entry; the current level is not used here.
        for (int i = 0; i < CosmeticRef.baseProp.Count; i++)
        {
            TitlesProp newProp = new TitlesProp();
            TitlesProp newNextProp = new TitlesProp();
            newProp.tag = CosmeticRef.baseProp[i].tag;
            newProp.value = CosmeticRef.baseProp[i].value;

            propList.Add(newProp);

            newNextProp.tag = CosmeticRef.baseProp[i].tag;
            newNextProp.value = CosmeticRef.baseProp[i].value;

            nextPropList.Add(newNextProp);
        }
    }
}
