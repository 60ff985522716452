/*
 * Defines the static configuration of each item. One EquipmentRef per id holds its family, slot,
 * requirements, prices, trade and use limits, display resources, preview transform, use action and
 * attribute lists. EquipmentRefTable keeps all rows as one serialized list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EquipmentRefTable : AssetTable
{
    public List<EquipmentRef> infoList = new List<EquipmentRef>();
}

[Serializable]
public class EquipmentRef
{
    public int id;
    /// <summary>
    /// String fields start as empty strings, so a row built with new never holds null in them.
    /// </summary>
    public string name = string.Empty;
    public string des = string.Empty;
    public EquipmentFamily family;
    public EquipSlot slot;
    public int quality;
    public int req_lv;
    public int req_prof;
    public string profNum = string.Empty;
    public int gs;
    public int propLv;
    public int maxPowerLv;
    public int price;
    public int diamonPrice;
    public int quickBuy;
    public int makeValue;
    public int max;
    public int bind;
    public int business;
    public int discard;
    public int recycleType;
    public int showType;
    public int oldSort;
    public int suitId;
    public int useLimitGroup;
    public int useTimeCount;
    public int serverResId;
    public bool prompt;
    public string item_res = string.Empty;
    public int iconEff;
    public string projection = string.Empty;
    public string equip_model = string.Empty;
    public string bPoint = string.Empty;
    public string rPoint = string.Empty;
    public float previewScale;
    public float weaponScale;
    public Vector3 previewPositon;
    public Vector3 previewRotation;
    /// <summary>
    /// The use action takes its two integer arguments from action_arg and action_arg_two.
    /// </summary>
    public EquipActionType action;
    public int action_arg;
    public int action_arg_two;
    public int multi_open;
    public int openConsume;
    public int openConsumeNum;
    public OpenShow openShow;
    /// <summary>
    /// List fields start empty, so callers can iterate them on a row that lists nothing.
    /// </summary>
    public List<int> attrType = new List<int>();
    public List<AttributePair> attributePairList = new List<AttributePair>();
    public List<int> conditionsItem = new List<int>();
    public List<int> sourceList = new List<int>();
    public List<BoneEffectRef> boneEffectList = new List<BoneEffectRef>();
}
