/*
 * Caches the main player's mount state from server messages, sends mount action requests, and
 * keeps the mount red points up to date. CreateNew and Init register four message handlers and
 * subscribe to the main player's base-stat and backpack events. The handlers fill OwnSkinDic,
 * curUse and curMountInfo, refresh the red points and then fire the public Action callbacks for
 * the UI. The C2S methods wrap a MountAction and up to three ints into action packets. The
 * red-point methods combine OwnSkinDic with config tables and owned resources.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MountMng
{
    protected MainPlayerMng main;

    //== 缓存的数据
    public Dictionary<int, st.net.NetBase.r_skin> OwnSkinDic = new Dictionary<int, st.net.NetBase.r_skin>();
    /// <summary>
    /// UI callbacks, each invoked only after a null check, so leaving one unset is harmless.
    /// </summary>
    public Action OnGetNewMountSkinUpdate = null;
    public Action OnMountAwakenUpdate = null;
    public Action OnCurChooseMountUpdate = null;
    public Action OnMountEquipUpdate = null;

    protected EquipmentInfo curChooseMountInfo = null;
    protected MountInfo curMountInfo = null;

    private int curUse; //active状态坐骑id
    /// <summary>
    /// Within this class it is only ever set to true, by e111 when a skin has awaken bonuses or by
    /// e113 when an owned skin gains them.
    /// </summary>
    public bool isShowEffect; //是否播放觉醒特效

    public MountMng() { }

    /// <summary>
    /// Returns null for a null player. The manager it creates is not stored on _main here, so the
    /// caller must assign it. An existing manager is unregistered before Init runs again, which
    /// keeps handlers and event subscriptions from being added twice.
    /// </summary>
    public static MountMng CreateNew(MainPlayerMng _main)
    {
        if (_main == null)
        {
            Debug.LogError("MainPlayerMng 为空");
            return null;
        }

        if (_main.mountMng == null)
        {
            MountMng newMng = new MountMng();
            newMng.Init(_main);
            return newMng;
        }
        else
        {
            _main.mountMng.UnRegist();
            _main.mountMng.Init(_main);

            return _main.mountMng;
        }
    }

    protected void Init(MainPlayerMng _main)
    {
        main = _main;
        // The message handlers are registered even when main is null; only the event subscriptions
        // below need main.
        MsgHander.Regist(57617, S2C_GetMountInfo);  //坐骑进阶信息
        MsgHander.Regist(57618, S2C_MountChange);   //更改坐骑属性加成
        MsgHander.Regist(57619, S2C_GetMountSkin);  //获得新皮肤
        MsgHander.Regist(57620, S2C_OnMountRideUpdate); //玩家坐骑改变
        if (main != null)
        {
            main.MainPlayerInfo.OnBaseUpdate += CheckBaseForTip;
            main.inventoryMng.OnBackpackUpdate += MountTip;
        }
    }

    /// <summary>
    /// Unsubscribing needs main, so main is cleared only at the end. OwnSkinDic and curUse survive,
    /// while curMountInfo is rebuilt by the next e111.
    /// </summary>
    protected void UnRegist()
    {
        MsgHander.UnRegist(57617, S2C_GetMountInfo);
        MsgHander.UnRegist(57618, S2C_MountChange);
        MsgHander.UnRegist(57619, S2C_GetMountSkin);
        MsgHander.UnRegist(57620, S2C_OnMountRideUpdate);
        if (main != null)
        {
            main.MainPlayerInfo.OnBaseUpdate -= CheckBaseForTip;
            main.inventoryMng.OnBackpackUpdate -= MountTip;
        }

        curMountInfo = null;
        main = null;
    }

    //==  属性数据
    //当前选中的坐骑（坐骑界面）
    public EquipmentInfo CurChooseMountInfo
    {
        get { return curChooseMountInfo; }
        set
        {
            // The first assignment always fires the callback. After that it fires only when the
            // EID changes, so assigning the same equipment again does nothing.
            if (this.curChooseMountInfo == null || this.curChooseMountInfo.EID != value.EID)
            {
                curChooseMountInfo = value;
                if (OnCurChooseMountUpdate != null) OnCurChooseMountUpdate();
            }
        }
    }
    public MountInfo CurMountInfo { get { return curMountInfo; } }
    public int CurUse { get { return curUse; } }

    //==  网络接收
    /// <summary>主用户坐骑信息</summary>
    protected void S2C_GetMountInfo(st.net.NetBase.Pt _pt)
    {
        pt_ret_ride_info_e111 retInfo = _pt as pt_ret_ride_info_e111;
        if (retInfo != null)
        {
            this.curUse = (int)retInfo.currskin;
            bool awakenShow = false;
            // The full skin list replaces the cache. awakenShow latches on the first skin with any
            // nonzero add_atk, add_defense or add_life. For skins A (all zero) and B (add_atk 5),
            // it turns true at B.
            OwnSkinDic.Clear();
            for (int i = 0; i < retInfo.skin.Count; i++)
            {
                OwnSkinDic[(int)retInfo.skin[i].type] = retInfo.skin[i];
                if (!awakenShow) 
                {
                    if (retInfo.skin[i].add_atk != 0 || retInfo.skin[i].add_defense != 0 || retInfo.skin[i].add_life != 0)
                    {
                        this.isShowEffect = true;
                        awakenShow = true;
                    }
                }
            }

            MountData tempData = new MountData(retInfo);
            // Built once from main.MainPlayerInfo, so the first e111 needs main set. Later
            // messages update the same object in place, so references other code already holds
            // stay valid.
            if (curMountInfo == null)
            {
                curMountInfo = new MountInfo(tempData, main.MainPlayerInfo);
            }
            else
            {
                curMountInfo.Update(tempData);
            }
            // Red points are refreshed before the equip callback. The awaken callback fires only
            // when some skin carried bonuses.
            MountTip();
            if (OnMountEquipUpdate != null) OnMountEquipUpdate();
            if (awakenShow && OnMountAwakenUpdate != null) OnMountAwakenUpdate();
        }
        else
        {
            Debug.LogError("协议：e111 异常，后台王明");
        }
    }

    /// <summary>坐骑信息变化</summary>
    protected void S2C_MountChange(st.net.NetBase.Pt _pt)
    {
        pt_ret_ride_prop_e112 retInfo = _pt as pt_ret_ride_prop_e112;
        if (retInfo != null)
        {
            // Each prop is applied by name. Before the first e111 there is no curMountInfo, so
            // every prop logs an error and is dropped. The red-point refresh and the callback
            // still run.
            for (int i = 0; i < retInfo.props.Count; i++)
            {
                if (curMountInfo != null)
                {
                    curMountInfo.UpdateMountInfo(retInfo.props[i].prop_name, (int)retInfo.props[i].num);
                }
                else
                {
                    Debug.LogError("当前坐骑数据引用为空，xyz");
                }
            }
            MountTip();
            if (OnMountEquipUpdate != null) OnMountEquipUpdate();
        }
        else
        {
            Debug.LogError("协议：e111 异常，后台王明");
        }
    }

    /// <summary>获得皮肤</summary>
    protected void S2C_GetMountSkin(st.net.NetBase.Pt _pt)
    {
        pt_ret_skin_list_e113 retInfo = _pt as pt_ret_skin_list_e113;
        if (retInfo != null)
        {
            bool havaNewSkin = false;
            for (int i = 0; i < retInfo.skins.Count; i++)
            {//如是新皮肤，显示
                // A type not yet cached counts as a new skin. Only an already owned type with a
                // positive bonus sets the effect flag, because of the else-if. Example: cache
                // holds type 3, message has type 3 with add_atk 2 and type 7, so both flags become
                // true.
                if (!OwnSkinDic.ContainsKey((int)retInfo.skins[i].type))
                {
                    havaNewSkin = true;
                }
                else if (retInfo.skins[i].add_atk > 0 || retInfo.skins[i].add_defense > 0 || retInfo.skins[i].add_life > 0)
                {
                    this.isShowEffect = true;
                }

                OwnSkinDic[(int)retInfo.skins[i].type] = retInfo.skins[i];
            }
            // The awaken red point and callback are refreshed on every e113. The new-skin callback
            // fires only when an unseen type arrived.
            MountAwakenRed();
            if (OnMountAwakenUpdate != null) OnMountAwakenUpdate();
            if (havaNewSkin && OnGetNewMountSkinUpdate != null) OnGetNewMountSkinUpdate();
        }
    }

    /// <summary>
    /// 玩家坐骑信息
    /// </summary>
    /// <param name="_pt"></param>
    protected void S2C_OnMountRideUpdate(st.net.NetBase.Pt _pt)
    {
        pt_broadcast_ride_info_e114 retInfo = _pt as pt_broadcast_ride_info_e114;
        if (retInfo != null)
        {
            ulong uid = retInfo.uid;
            // A broadcast about the main player updates curUse and the MainPlayerInfo mount. Any
            // other uid goes to that player's scene info, and it is dropped if that player is not
            // in the scene.
            if (uid == GameCenter.curMainPlayer.id)
            {
                // This branch reads GameCenter.mainPlayerMng rather than the main field. It
                // updates the player info's own mount, not curMountInfo.
                curUse = (int)retInfo.currskin;
                MainPlayerInfo mainInfo = GameCenter.mainPlayerMng.MainPlayerInfo;
                if (mainInfo != null)
                {
                    if (mainInfo.CurMountInfo == null)
                    {
                        mainInfo.UpdateMount(new MountInfo(new MountData(retInfo), mainInfo));
                    }
                    else
                    {
                        mainInfo.CurMountInfo.Update(retInfo);
                    }
                }
            }
            else
            {
                OtherPlayerInfo opInfo = GameCenter.sceneMng.GetOPCInfo(uid);
                if (opInfo != null)
                {
                    // As with the main player, a MountInfo is created on the first broadcast and
                    // updated in place afterwards.
                    if (opInfo.CurMountInfo == null)
                    {
                        opInfo.UpdateMount(new MountInfo(new MountData(retInfo), opInfo));
                    }
                    else
                    {
                        opInfo.CurMountInfo.Update(retInfo);
                    }
                }
            }
        }
    }

    //== 网络发送
    protected void C2S_NoDataAsk(MountAction _action)
    {
        // Sends the action only. The variants below widen each int to ulong, so a negative int
        // wraps, for example -1 to 18446744073709551615.
        pt_action_d002 retInfo = new pt_action_d002();
        retInfo.action = (int)_action;
        NetMsgMng.SendMsg(retInfo);
    }

    public void C2S_OneDataAsk(MountAction _action, int _dataOne)
    {
        pt_action_int_d003 retInfo = new pt_action_int_d003();
        retInfo.action = (int)_action;
        retInfo.data = (ulong)_dataOne;
        NetMsgMng.SendMsg(retInfo);
    }

    public void C2S_ThreeDataAsk(MountAction _action, int _dataOne, int _dataTwo, int _type)
    {
        pt_action_tri_int_f025 retInfo = new pt_action_tri_int_f025();
        retInfo.action = (int)_action;
        retInfo.data_One = (ulong)_dataOne;
        retInfo.data_Two = (ulong)_dataTwo;
        retInfo.data_Three = (ulong)_type;
        NetMsgMng.SendMsg(retInfo);
    }

    /// <summary>
    /// 是否骑乘
    /// </summary>
    /// <param name="_ride"></param>
    public void C2S_UpdateRideState(bool _ride)
    {
        // If the Mount function is not open, the request is silently not sent. The ride flag goes
        // to the server as 1 or 0.
        if (!GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Mount))
        {
            return;
        }
        C2S_OneDataAsk(MountAction.MOUNT_RIDE_STATE, _ride ? 1 : 0);
    }

    #region 坐骑功能方法
    /// <summary>
    /// 获取坐骑信息
    /// </summary>
    public void C2S_GetMount()
    {
        C2S_NoDataAsk(MountAction.GETMOUNT);
    }

    /// <summary>
    /// 坐骑装备
    /// </summary>
    /// <param name="_id"></param>
    public void C2S_UpgradeEQ(int _id)
    {
        C2S_OneDataAsk(MountAction.UPEQ, _id);
    }

    /// <summary>
    /// 喂养坐骑
    /// </summary>
    /// <param name="_times">喂养次数</param>
    public void C2S_FeedMount(int _times)
    {
        C2S_OneDataAsk(MountAction.FEEDMOUNT, _times);
    }

    /// <summary>
    /// 使用皮肤
    /// </summary>
    /// <param name="_id">坐骑皮肤id</param>
    public void C2S_ChangeMount(int _id)
    {
        C2S_OneDataAsk(MountAction.CHANGEMOUNT, _id);
    }

    /// <summary>
    /// 激活坐骑皮肤
    /// </summary>
    /// <param name="_id">坐骑皮肤id</param>
    public void C2S_ActiveMount(int _id)
    {
        C2S_OneDataAsk(MountAction.MOUNT_ACTIVE, _id);
    }

    #endregion

    #region 坐骑功能红点方法
    public void MountTip()
    {
        // Nothing is shown until an e111 has built curMountInfo.
        if (CurMountInfo == null) return;

        // Needs both a possible level-up or equipment upgrade and the MountFeed function being
        // open. The awaken red point is refreshed in either case.
        if ((CurMountInfo.CanLevelUp || CurMountInfo.CanUpEq) && GameCenter.mainPlayerMng.IsOpenFun(FunctionType.MountFeed))
        {
            GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.Mount);
        }
        else
        {
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.Mount);
        }
        MountAwakenRed();
    }

    /// <summary>坐骑幻化红点</summary>
    public void MountIllusionRed()
    {
        FDictionary dic = ConfigMng.Instance.GetMountIllusionRefTabel();
        // The red point ends up on exactly when some config entry has enough of its resource
        // (hechengID reaching hechengNUM) and the skin with that id is not owned. Failing entries
        // delete it, the first passing entry re-adds it and stops the loop. An empty table leaves
        // it untouched.
        foreach (MountIllusionRef mir in dic.Values)
        {
            if (GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource( (ActorBaseTag)mir.hechengID ) >= (ulong)mir.hechengNUM && !OwnSkinDic.ContainsKey(mir.id))
            {
                GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.MountUnreal);
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.MountUnreal);
                break;
            }
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.MountUnreal);
        }
    }

    /// <summary>坐骑觉醒红点</summary>
    protected bool IsMountAwakenRed()
    {
        // Stops at the first owned skin that can awaken. An empty cache gives false.
        foreach (st.net.NetBase.r_skin skin in OwnSkinDic.Values )
        {
            if (IsThisSkillCanAwaken(skin)) return true;
        }
        return false;
    }

    public bool IsThisSkillCanAwaken(st.net.NetBase.r_skin _skin)
    {
        // Para 1155's val is the star cap. The star used for the config lookup is clamped to it:
        // with val 5 and cur_starnum 7, star 5 is looked up and then false is returned.
        ParaConfigRef para = ConfigMng.Instance.GetParaRef(1155);
        MountIllusionRef mir = ConfigMng.Instance.GetMountIllusionRef((int)_skin.type);

        EquipmentInfo tempEq = new EquipmentInfo(mir.illusionltem, EquipmentBelongTo.PREVIEW, 0);
        MountAwakenSatrRef mars = ConfigMng.Instance.GetMountAwakenSatrRef( tempEq.Quality, _skin.cur_starnum > para.val ? (int)para.val : (int)_skin.cur_starnum);

        if (_skin.cur_starnum >= para.val)
        {//已达最大星级
            return false;
        }
        else if (_skin.cur_atk >= mars.maxAtt && _skin.cur_defense >= mars.maxDef && _skin.cur_life >= mars.maxLife)
        {//属性达满
            return GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource( (ActorBaseTag)mir.hechengID ) >= (ulong)mars.needMountPiece;
        }
        else
        {
            return GameCenter.inventoryMng.GetNumberByType(70004) > 0 || GameCenter.inventoryMng.GetNumberByType(70005) > 0 || GameCenter.inventoryMng.GetNumberByType(70006) > 0; 
        }
    }
    protected void MountAwakenRed()
    {
        if (IsMountAwakenRed())
        {
            GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.MountAwaken);
        }
        else
        {
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.MountAwaken);
        }
    }
    #endregion

    /// <summary>
    /// 检测属性变化，显示红点
    /// </summary>
    /// <param name="_tag"></param>
    /// <param name="_value"></param>
    /// <param name="_state"></param>
    protected void CheckBaseForTip(ActorBaseTag _tag, int _value, bool _state)
    {
        // A stat tag that has a mount piece config entry refreshes the illusion and awaken red
        // points. A Level change reruns MountTip, which also refreshes the awaken red point.
        if (null != ConfigMng.Instance.GetMountPieceRef( (int)_tag ))
        {
            MountIllusionRed();
            MountAwakenRed();
        }

        if (_tag == ActorBaseTag.Level)
        {
            MountTip();
        }
    }
}
