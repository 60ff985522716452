/*
 * Models costumes and their list rows. FashionData holds a costume ID with activated and worn
 * flags, built either from a server record or from a config entry. FashionInfo wraps it, looks up
 * the costume config by ID and refreshes its property lists when the server updates the state.
 * FashionItem fills one row from FashionMng's owned and not-yet-activated dictionaries, reuses a
 * single item icon, and either sends activate requests or hands the row's config to callbacks.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;
public class FashionData : ActorData
{
    public int configID;
    public bool isActive;
    public bool isWear;

    public FashionData(item_model_clothes info)
    {
        // A state of 1 yields isActive true and isWear false; 2 sets both true.
        this.configID = (int)info.type;
        this.isActive = info.state != 0;        //0未激活 1未装备 2已装备
        this.isWear = info.state == 2;
    }

    /// <summary>
    /// Config-based construction: active only if FashionMng already holds this ID; isWear stays at
    /// its default false.
    /// </summary>
    public FashionData(DressConfigRef dressRef)
    {
        this.configID = dressRef.id;
        if (!GameCenter.fashionMng.FashionDic.ContainsKey(dressRef.id))
        {
            this.isActive = false;
        }
        else
        {
            this.isActive = true;
        }
    }
}

public class FashionInfo : ActorInfo
{
    public System.Action OnFashionChangeEvent;
    protected FashionData serverData
    {
        // The data lives in the base class field od; a value that is not a FashionData reads back
        // as null.
        get { return od as FashionData; }
        set { od = value; }
    }
    private DressConfigRef fashionRef;
    
    private List<TitlesProp> prop = new List<TitlesProp>();
    private List<TitlesProp> nextProp = new List<TitlesProp>();

    public FashionInfo(FashionData data)
    {
        serverData = data;
        UpdateProp();
    }

    public DressConfigRef FashionRef
    {
        get
        {
            // Looked up again from ConfigMng on every access, so the fashionRef field only keeps
            // the last result.
            fashionRef = ConfigMng.Instance.GetCosmeticRef(this.serverData.configID);
            if (fashionRef == null)
            {
                Debug.LogError("找不到ID为：" + this.serverData.configID + "的时装数据");
            }
            return fashionRef;
        }
    }

    public int ConfigID
    {
        get { return this.serverData == null ? 0 : this.serverData.configID; }
    }

    //激活，根据id从包裹里找
    public int CanActive
    {
        get
        {
            // Builds a preview item for the costume's dress item and returns the player's resource
            // amount whose tag equals that item's ServerResID; FashionItem shows its activate
            // button when this is above zero.
            EquipmentInfo itemInfo = new EquipmentInfo(FashionRef.dressItem, EquipmentBelongTo.PREVIEW);
            if (itemInfo != null)
            {
                return (int)GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource((ActorBaseTag)itemInfo.ServerResID);
            }
            return 0;
        } 
    }
    
    public bool IsActive
    {
        get { return this.serverData == null ? false : this.serverData.isActive; }
    }

    public bool isWear
    {
        get { return this.serverData == null ? false : this.serverData.isWear; }
    }

    public string FashionName
    {
        get { return this.FashionRef == null ? string.Empty : this.FashionRef.dressName; }
    }

    public List<int> EquipList
    {
        get { return this.FashionRef.dressEquip; }
    }

    public List<TitlesProp> Prop
    {
        get { return prop; }
    }
    public List<TitlesProp> NextProp
    {
        get { return nextProp; }
    }

    /// <summary>
    /// Flags are updated before UpdateProp and the event, so listeners see the new state.
    /// </summary>
    public void UpdateFashion(item_model_clothes data)
    {
        this.serverData.isActive = data.state != 0;       //0未激活 1未装备 2已装备
        this.serverData.isWear = data.state == 2;
        UpdateProp();
        if (OnFashionChangeEvent != null)
        {
            OnFashionChangeEvent();
        }
    }

    private void UpdateProp()
    {
        // Both lists are cleared first so repeated calls do not pile up entries.
        prop.Clear();
        nextProp.Clear();
        if (FashionRef == null)
        {
            Utils.DebugLog("fashionRef为空");
        }
        if (FashionRef != null)
        {
            for (int i = 0; i < this.FashionRef.baseProp.Count; i++)
            {
                // prop and nextProp each get a fresh copy of every base property, so the two lists
                // hold the same tags and values in the same order.
                TitlesProp tempProp = new TitlesProp();
                TitlesProp tempNextProp = new TitlesProp();
                tempProp.tag = this.FashionRef.baseProp[i].tag;
                tempProp.value = this.FashionRef.baseProp[i].value;
                prop.Add(tempProp);

                tempNextProp.tag = this.FashionRef.baseProp[i].tag;
                tempNextProp.value = this.FashionRef.baseProp[i].value;
                nextProp.Add(tempNextProp);
            }
        }
    }
}

public class FashionItem : MonoBehaviour
{
    public UILabel fashionName;
    public GameObject NoActive;
    public GameObject checkMark;
    public GameObject isUse;
    public UIExGrid uiFather;

    protected ItemUI item;
    public int configID;//皮肤id


    public GameObject changeBtn;
    public GameObject activeBtn;



    /// <summary>
    /// callback fires when the row itself is clicked, callBack when the change button is clicked;
    /// the info argument is replaced by the dictionary entry before use.
    /// </summary>
    public void SetData(FashionInfo info, DressConfigRef data, Action<DressConfigRef> callback, Action<DressConfigRef> callBack)
    {
        configID = data.id;
        isUse.SetActive(false);
        this.fashionName.text = "[b]" + data.dressName;
        checkMark.SetActive(true);
        if (GameCenter.fashionMng.FashionDic != null)
        {
            // Owned costume: the change button shows only when not worn and the activate button
            // only when not active.
            if (GameCenter.fashionMng.FashionDic.ContainsKey(data.id))
            {
                info = GameCenter.fashionMng.FashionDic[data.id] as FashionInfo;
                if (info != null)
                {
                    isUse.SetActive(info.isWear);
                    NoActive.gameObject.SetActive(false);
                    changeBtn.gameObject.SetActive(!info.isWear);
                    activeBtn.gameObject.SetActive(!info.IsActive);
                }
            }
            else
            {
                isUse.SetActive(false);
                NoActive.gameObject.SetActive(true);
                changeBtn.gameObject.SetActive(false);
            }
        }

        // Only for costumes not yet owned: the activate button appears when CanActive reports a
        // resource amount above zero; if no entry is found it keeps its previous state.
        if (GameCenter.fashionMng.NoActiveDic != null && GameCenter.fashionMng.NoActiveDic.ContainsKey(data.id)
            && !GameCenter.fashionMng.FashionDic.ContainsKey(data.id))
        {
            info = GameCenter.fashionMng.NoActiveDic[data.id] as FashionInfo;
            if (info != null)
            {
                activeBtn.gameObject.SetActive(info.CanActive > 0);
            }
        }

       

        EquipmentInfo equipInfo = null;

        equipInfo = new EquipmentInfo(data.dressItem, EquipmentBelongTo.PREVIEW);
        // The item icon is created once and refilled on later calls.
        if (item == null)
        {
            ItemUI FashionItemUI = ItemUI.CreatNew(this.uiFather, 1);
            FashionItemUI.FillInfo(equipInfo);
            item = FashionItemUI;
        }
        else
        {
            item.FillInfo(equipInfo);
        }

        // onClick is assigned, not added, so calling SetData again replaces the previous handlers.
        UIEventListener.Get(this.gameObject).onClick = (go) =>
            {
                if (callback != null)
                {
                    callback(data);
                }
            };
        UIEventListener.Get(this.changeBtn.gameObject).onClick = (go) =>
        {
            if (callBack != null)
            {
                callBack(data);
                SendMessage("OnClick", this, SendMessageOptions.DontRequireReceiver);
            }
        };

        UIEventListener.Get(this.activeBtn.gameObject).onClick = (go) =>
        {
            SendMessage("OnClick", this, SendMessageOptions.DontRequireReceiver);
            // A configID of 0 sends no request.
            if (configID != 0)
            {
                GameCenter.fashionMng.C2S_AskActive(configID);
            }
        };
    }

    public static FashionItem CreateNew(Transform parent)
    {
        GameObject obj = GameObject.Instantiate(exResources.GetResource(ResourceType.GUI, "Fitting_room/Single_Fation")) as GameObject;
        // worldPositionStays false keeps the prefab's local position, rotation and scale under the
        // new parent.
        obj.transform.SetParent(parent, false);
        obj.SetActive(true);
        FashionItem instance = obj.GetComponent<FashionItem>();
        if (instance == null)
        {
            instance = obj.AddComponent<FashionItem>();
        }
        return instance;
    }
	
}
