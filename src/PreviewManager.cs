/*
 * Manages one preview model at a time, parented to the preview camera, which renders into a new
 * RenderTexture shown on a UITexture. It also holds the data of a viewed player. C2S_AskOPCPreview
 * resets that data and stores the id that later asks send. Replies 0xD123, 0xD176 and 0xF144 fill
 * the player, mount and entourage and raise the events. Every TryPreview overload builds a name
 * string and calls ShowModel, which clears the previous model first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// 模型预览(在预览相机下放一个模型,渲染到界面的UITexture上),以及查看其他玩家的信息
/// </summary>
public class PreviewManager
{
    #region 事件

    /// <summary>
    /// 收到查看的玩家信息或佣兵
    /// </summary>
    public Action OnGotCurAskOpcInfo;
    /// <summary>
    /// 收到查看的玩家装备
    /// </summary>
    public Action OnGotCurAskPlayerInfo;

    #endregion

    #region 字段

    /// <summary>
    /// This is the id that SendAskOpc sends. C2S_AskOPCPreview sets it, and the pid of each 0xD123
    /// reply overwrites it.
    /// </summary>
    protected ulong curAskPlayerID = 0;
    protected PlayerBaseInfo curAskPlayerInfo = null;
    protected MountInfo curOpcMountInfo = null;
    protected List<entourage_info_list> entourageList = new List<entourage_info_list>();

    /// <summary>
    /// 当前预览的模型,没有时为null
    /// </summary>
    protected GameObject previewModel = null;
    protected UITexture previewTexture = null;

    #endregion

    #region 属性

    /// <summary>
    /// 正在查看的玩家,没有时为null
    /// </summary>
    public PlayerBaseInfo CurAskPlayerInfo
    {
        get { return curAskPlayerInfo; }
    }

    /// <summary>
    /// 正在查看的玩家的坐骑,没有时为null
    /// </summary>
    public MountInfo CurOpcMountInfo
    {
        get { return curOpcMountInfo; }
    }

    /// <summary>
    /// 正在查看的玩家的佣兵
    /// </summary>
    public List<entourage_info_list> EntourageList
    {
        get { return entourageList; }
    }

    #endregion

    #region 构造

    public static PreviewManager CreateNew()
    {
        PreviewManager previewManager = new PreviewManager();
        previewManager.Init();
        return previewManager;
    }

    protected void Init()
    {
        //53539 d123 查看的玩家信息与装备
        MsgHander.Regist(0xD123, S2C_GotOpcInfo);
        //53622 d176 查看的玩家的坐骑
        MsgHander.Regist(0xD176, S2C_GotOpcMount);
        //61764 f144 查看的玩家的佣兵
        MsgHander.Regist(0xF144, S2C_GotOpcEntourage);
    }

    #endregion

    #region 模型预览

    /// <summary>
    /// 预览玩家的模型(身上的外观)
    /// </summary>
    public bool TryPreviewSinglePlayer(PlayerBaseInfo _info, UITexture _texture)
    {
        // A null info passes cosmetic 0, and the int overload then returns false.
        return TryPreviewSinglePlayer(_info, _texture, _info == null ? 0 : _info.CosmeticID);
    }

    /// <summary>
    /// 预览玩家的模型(身上的外观),与两个参数的预览相同
    /// </summary>
    public bool TryPreviewSinglePlayer(PlayerBaseInfo _info, UITexture _texture, bool _flag)
    {
        return TryPreviewSinglePlayer(_info, _texture);
    }

    /// <summary>
    /// 预览玩家穿上某外观后的模型
    /// </summary>
    public bool TryPreviewSinglePlayer(PlayerBaseInfo _info, UITexture _texture, int _cosmeticID)
    {
        if (_info == null)
        {
            return false;
        }
        return ShowModel("Player_" + _info.Prof + "_" + _cosmeticID, _texture);
    }

    /// <summary>
    /// 预览玩家穿着这些装备的模型,装备为null时用身上的外观
    /// </summary>
    public bool TryPreviewSinglePlayer(PlayerBaseInfo _info, UITexture _texture, Dictionary<EquipSlot, EquipmentInfo> _equipDic, ActorAnimFSM.EventType _anim = ActorAnimFSM.EventType.Idle)
    {
        if (_info == null)
        {
            return false;
        }
        if (_equipDic == null)
        {
            return TryPreviewSinglePlayer(_info, _texture);
        }
        // The name joins profession, cosmetic, each equipment EID in the dictionary's own order,
        // then the animation, e.g. Player_3_0_1001_2001_Idle.
        string name = "Player_" + _info.Prof + "_" + _info.CosmeticID;
        foreach (EquipmentInfo equip in _equipDic.Values)
        {
            name += "_" + equip.EID;
        }
        return ShowModel(name + "_" + _anim, _texture);
    }

    public bool TryPreviewMount(MountInfo _info, UITexture _texture, ActorAnimFSM.EventType _anim)
    {
        if (_info == null)
        {
            return false;
        }
        // The mount preview name uses the config id and the animation, e.g. Mount_3001_Idle.
        return ShowModel("Mount_" + _info.ConfigID + "_" + _anim, _texture);
    }

    public bool TryPreviewSingelEntourage(NewEntourageInfo _info, UITexture _texture)
    {
        if (_info == null)
        {
            return false;
        }
        return TryPreviewSingelEntourage(_info.ConfigID, _texture);
    }

    /// <summary>
    /// 按佣兵配置ID预览
    /// </summary>
    public bool TryPreviewSingelEntourage(int _configID, UITexture _texture)
    {
        // Entourage names carry only the config id with no animation part, e.g. Entourage_12.
        return ShowModel("Entourage_" + _configID, _texture);
    }

    public bool TryPreviewSingelPet(int _petID, UITexture _texture, PreviewConfigType _configType, string _anim)
    {
        // Both the config type and the animation string go into the name, e.g. Pet_5_Task_Idle for
        // pet 5.
        return ShowModel("Pet_" + _petID + "_" + _configType + "_" + _anim, _texture);
    }

    public bool TryPreviewSingleEquipment(EquipmentInfo _info, UITexture _texture)
    {
        if (_info == null)
        {
            return false;
        }
        return ShowModel("Equipment_" + _info.EID, _texture);
    }

    /// <summary>
    /// 移除预览的模型,并断开预览相机与界面贴图
    /// </summary>
    public void ClearModel()
    {
        if (previewModel != null)
        {
            UnityEngine.Object.Destroy(previewModel);
            previewModel = null;
        }
        if (previewTexture != null)
        {
            previewTexture.mainTexture = null;
            previewTexture = null;
        }
        // Clearing targetTexture stops the preview camera drawing into the old RenderTexture once
        // no UITexture shows it.
        if (GameCenter.cameraMng != null && GameCenter.cameraMng.previewCamera != null)
        {
            GameCenter.cameraMng.previewCamera.targetTexture = null;
        }
    }

    /// <summary>
    /// 换上新的预览模型:模型放在预览相机前,相机渲染到新的贴图并显示在界面上
    /// </summary>
    protected bool ShowModel(string _name, UITexture _texture)
    {
        // When the texture or the preview camera is missing, nothing changes: any current preview
        // stays shown and false is returned.
        if (_texture == null || GameCenter.cameraMng == null || GameCenter.cameraMng.previewCamera == null)
        {
            return false;
        }
        // ClearModel runs first, so only one model and one texture binding exist at a time.
        ClearModel();
        Camera camera = GameCenter.cameraMng.previewCamera;
        previewModel = new GameObject(_name);
        previewModel.transform.parent = camera.transform;
        // The model sits at the camera's origin with unit scale, so the camera's own placement
        // decides the framing.
        previewModel.transform.localPosition = Vector3.zero;
        previewModel.transform.localScale = Vector3.one;
        // The render texture matches the UITexture's pixel size and has a 24-bit depth buffer,
        // e.g. 512 by 512.
        RenderTexture renderTexture = new RenderTexture(_texture.width, _texture.height, 24);
        camera.targetTexture = renderTexture;
        _texture.mainTexture = renderTexture;
        previewTexture = _texture;
        return true;
    }

    #endregion

    #region S2C

    protected void S2C_GotOpcInfo(Pt _info)
    {
        pt_usr_info_equi_d123 pt = _info as pt_usr_info_equi_d123;
        if (pt != null)
        {
            curAskPlayerID = pt.pid;
            // Each reply replaces the player info with a new one. OnGotCurAskPlayerInfo fires
            // before OnGotCurAskOpcInfo.
            curAskPlayerInfo = new PlayerBaseInfo(new PlayerBaseData(pt));
            if (OnGotCurAskPlayerInfo != null)
            {
                OnGotCurAskPlayerInfo();
            }
            if (OnGotCurAskOpcInfo != null)
            {
                OnGotCurAskOpcInfo();
            }
        }
    }

    protected void S2C_GotOpcMount(Pt _info)
    {
        pt_usr_info_mount_d176 pt = _info as pt_usr_info_mount_d176;
        if (pt != null)
        {
            // The mount is bound to the player info held now. After a new ask, that is null if the
            // mount reply arrives before 0xD123.
            curOpcMountInfo = new MountInfo(new MountData(pt), curAskPlayerInfo);
            if (OnGotCurAskOpcInfo != null)
            {
                OnGotCurAskOpcInfo();
            }
        }
    }

    protected void S2C_GotOpcEntourage(Pt _info)
    {
        pt_usr_info_entourage_f144 pt = _info as pt_usr_info_entourage_f144;
        if (pt != null)
        {
            // The field is set to the reply's list itself; its entries are not copied into the old
            // list.
            entourageList = pt.entourage_list;
            if (OnGotCurAskOpcInfo != null)
            {
                OnGotCurAskOpcInfo();
            }
        }
    }

    #endregion

    #region C2S

    /// <summary>
    /// 查看某玩家:请求其信息、装备、坐骑和佣兵
    /// </summary>
    public void C2S_AskOPCPreview(ulong _id)
    {
        // The earlier player, mount and entourage data are dropped before asking. Readers find
        // null, null and an empty list until replies arrive.
        curAskPlayerID = _id;
        curAskPlayerInfo = null;
        curOpcMountInfo = null;
        entourageList = new List<entourage_info_list>();
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = 20070;
        msg.data = _id;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 请求正在查看的玩家的装备
    /// </summary>
    public void C2S_AskEquitMent()
    {
        SendAskOpc(20071);
    }

    /// <summary>
    /// 请求正在查看的玩家的信息
    /// </summary>
    public void C2S_AskInformation()
    {
        SendAskOpc(20072);
    }

    /// <summary>
    /// 请求正在查看的玩家的佣兵
    /// </summary>
    public void C2S_AskEntourage()
    {
        SendAskOpc(20073);
    }

    protected void SendAskOpc(int _action)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = _action;
        // Later asks reuse the id from the last C2S_AskOPCPreview or 0xD123 reply; before either,
        // it is 0.
        msg.data = curAskPlayerID;
        NetMsgMng.SendMsg(msg);
    }

    #endregion
}
