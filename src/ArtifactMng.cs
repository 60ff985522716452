/*
 * Tracks the player's artifacts, the fast-battle purchase and the artifact talent level, and keeps
 * the related red points current. Init registers three packet handlers, sends the fast-battle and
 * talent info requests, stores the main player and fills artifactsDic with one ArtifactInfo per
 * config entry. Incoming artifact packets then update those entries rather than create new ones.
 * curLev stays -1 until the first artifact packet, and neither red-point method adds a red point
 * while it does. CreateNew reuses an existing instance by running UnRegist, which clears the
 * dictionary, current artifact and main player, before running Init again.
 */
using st.net.NetBase;
using UnityEngine;

public class ArtifactMng
{
    //是否购买快速战斗
    protected bool              isBuyFast               = false;
    public bool                 IsBuyFast
    {
        get
        {
            return isBuyFast;
        }
        set
        {
            isBuyFast = value;
        }
    }
    //快速战斗时长
    protected int      timecount               = 0;
    /// <summary>
    /// Remaining fast-battle time from the last purchase packet. It is forced to 0 whenever the
    /// status is not bought.
    /// </summary>
    public int         TimeCount
    {
        get
        {
            return timecount;
        }
        set
        {
            timecount = value;
        }
    }
    //快速战斗购买次数
    protected int buynumCount = 0;
    public int BuyNumCount
    {
        get
        {
            return buynumCount;
        }
        set
        {
            buynumCount = value;
        }
    }

    // 是否自动使用绝技
    protected static bool   isAutoUseArtifactSkill  = false;
    /// <summary>
    /// The backing field is static, so every instance shares one value, while the stored copy lives
    /// in PlayerPrefs under the main player's ServerInstanceID. The getter returns false when no
    /// main player is known or no key exists yet. The setter writes PlayerPrefs only when the value
    /// actually changes: with the field already false, assigning false writes nothing, so no key is
    /// created.
    /// </summary>
    public bool             IsAutoUseArtifactSkill
    {
        get
        {
            // 若未初始化信息存储.则为false
            if (GameCenter.mainPlayerMng != null && GameCenter.mainPlayerMng.MainPlayerInfo != null)
            {
                if (PlayerPrefs.HasKey(GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID.ToString()))
                {
                    return isAutoUseArtifactSkill;
                }
            }
            return false;
        }
        set
        {
            if (isAutoUseArtifactSkill != value)
            {
                isAutoUseArtifactSkill = value;
                if (GameCenter.mainPlayerMng != null && GameCenter.mainPlayerMng.MainPlayerInfo != null)
                {
                    PlayerPrefs.SetInt(GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID.ToString(), value ? 1 : 0);
                }
            }
        }
    }

    /// <summary>
    /// Holds one ArtifactInfo per artifact config id, created by IniteData. Packets only update
    /// entries that are already here.
    /// </summary>
    protected FDictionary artifactsDic = new FDictionary();           //神器id -> 神器信息
    /// <summary>
    /// -1 marks that no artifact data has arrived yet. Each artifact packet overwrites it with the
    /// propertyVal of every entry in turn, so it ends up holding the last entry's value.
    /// </summary>
    public int curLev = -1;

    public FDictionary  ArtifactsDic    { get { return artifactsDic; } }
    public ArtifactInfo GetArtifactById(int _id)
    {
        if (artifactsDic.ContainsKey(_id))
        {
            return artifactsDic[_id] as ArtifactInfo;
        }
        return null;
    }
    protected ArtifactInfo      curArtifactInfo;                        //当前佩戴的神器信息
    public ArtifactInfo CurUseArtifactInfo
    {
        get
        {
            return curArtifactInfo;
        }
        protected set
        {
            // Clearing always raises OnCurUseArtifactInfoUpdate, even when the value is already
            // null. A non-null value replaces the current one and raises the event only when its
            // ConfigId differs, so the same artifact at a higher level fires nothing here.
            if (value == null)
            {
                curArtifactInfo = null;
                if (OnCurUseArtifactInfoUpdate != null)
                {
                    OnCurUseArtifactInfoUpdate();
                }
            }
            else
            {
                if (curArtifactInfo == null || curArtifactInfo.ConfigId != value.ConfigId)
                {
                    curArtifactInfo = value;
                    if (OnCurUseArtifactInfoUpdate != null)
                    {
                        OnCurUseArtifactInfoUpdate();
                    }
                }
            }
        }
    }
    public System.Action OnCurUseArtifactInfoUpdate;                    //当前装备的神器属性更新事件

    protected MainPlayerMng main;                                       //主玩家

    /// <summary>
    /// Returns null with an error log when _main is null. A new instance is returned without being
    /// stored. For an existing one, UnRegist clears its state and unsubscribes before Init rebuilds
    /// it.
    /// </summary>
    public static ArtifactMng CreateNew(MainPlayerMng _main)
    {
        if (_main == null)
        {
            Debug.LogError("MainPlayerMng 为空");
            return null;
        }

        if (_main.artifactMng == null)
        {
            ArtifactMng artifactMng = new ArtifactMng();
            artifactMng.Init(_main);
            return artifactMng;
        }
        else
        {
            _main.artifactMng.UnRegist();
            _main.artifactMng.Init(_main);
            return _main.artifactMng;
        }
    }

    protected void Init(MainPlayerMng _main)
    {
        //神器信息更新
        MsgHander.Regist((int)StNetHMtype.H_RefreshShenQiInfo, S2C_GetArtifactInfo);

        //购买快速战斗信息
        MsgHander.Regist((int)cmd_def.S2C_Cmd_ArtifactCopy_Buy_Success, S2C_BuyArtifactFastSucees);

        //神器天赋信息
        MsgHander.Regist((int)StNetHMtype.H_ShenQiAwakenUpdate , S2C_GetArtifactTalentInfo);

        C2S_ReqBuyArtifactFastInfo();
        //神器天赋信息
        C2S_ReqArtifactTalentInfo();

        // main must be set before IniteData, which builds every ArtifactInfo from
        // main.MainPlayerInfo.
        main = _main;

        IniteData();

        // Both red points are recomputed whenever the backpack updates. UnRegist removes the same
        // two handlers, so a re-init does not stack subscriptions.
        if (GameCenter.inventoryMng != null)
        {
            GameCenter.inventoryMng.OnBackpackUpdate += SetArtifactRedPoint;
            GameCenter.inventoryMng.OnBackpackUpdate += UpdateArtifactTalentRedPoint;
        }

        // 加载自动绝技标识
        IsAutoUseArtifactSkill = PlayerPrefs.HasKey(_main.MainPlayerInfo.ServerInstanceID.ToString()) ?
            (PlayerPrefs.GetInt(_main.MainPlayerInfo.ServerInstanceID.ToString()) > 0 ? true : false) : false;
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist((int)StNetHMtype.H_RefreshShenQiInfo, S2C_GetArtifactInfo);
        MsgHander.UnRegist((int)cmd_def.S2C_Cmd_ArtifactCopy_Buy_Success, S2C_BuyArtifactFastSucees);
        MsgHander.UnRegist((int)StNetHMtype.H_ShenQiAwakenUpdate, S2C_GetArtifactTalentInfo);

        // Setting null raises OnCurUseArtifactInfoUpdate, so listeners are told the worn artifact
        // is gone before the dictionary is emptied.
        CurUseArtifactInfo = null;
        main = null;
        artifactsDic.Clear();

        if (GameCenter.inventoryMng != null)
        {
            GameCenter.inventoryMng.OnBackpackUpdate -= SetArtifactRedPoint;
            GameCenter.inventoryMng.OnBackpackUpdate -= UpdateArtifactTalentRedPoint;
        }
    }

    /// <summary>神器信息更新事件通知</summary>
    public System.Action OnArtifactUpdate;

    public System.Action OnArtifactFastEvent;
    /*
      uint load_id
    array<my_shenqi_prop> list
    */
    protected void S2C_GetArtifactInfo(Pt _pt)
    {
        pt_shenqi_info_f118 pt = _pt as pt_shenqi_info_f118;
        if (pt != null)
        {
            // A load_id of 0 clears the worn artifact. Otherwise the entry whose config id equals
            // load_id becomes CurUseArtifactInfo in the loop below.
            if (pt.load_id == 0)
            {
                CurUseArtifactInfo = null;
            }
            for (int i = 0, imax = pt.list.Count; i < imax; i++)
            {
                int id = (int)pt.list[i].propertyId;

                curLev = (int)pt.list[i].propertyVal;

                // The second argument marks whether this entry is the loaded one. Ids absent from
                // the config-built dictionary are only logged.
                ArtifactData data = new ArtifactData(pt.list[i], pt.list[i].propertyId == pt.load_id);
                if (artifactsDic.ContainsKey(id))
                {
                    ArtifactInfo info = artifactsDic[id] as ArtifactInfo;
                    info.Update(data, main.MainPlayerInfo);

                    if (pt.load_id > 0 && info.ConfigId == pt.load_id)
                    {
                        // The level-up sound plays only when a worn artifact was already set and
                        // its CurLev is lower than that of the updated entry with the loaded id.
                        if (CurUseArtifactInfo != null && CurUseArtifactInfo.CurLev < info.CurLev)
                        {
                            GameCenter.soundMng.PlaySoundEffect(SoundMng.SoundEffectType.SQLevelUp);
                        }
                        CurUseArtifactInfo = info;
                    }
                }
                else
                {
                    Utils.DebugLog("神器表里面没有id = " + id + "的数据");
                }
            }
            // Red points are recomputed after every entry is applied, since both depend on curLev
            // and the updated ArtifactInfo values.
            UpdateArtifactTalentRedPoint();
            SetArtifactRedPoint();


            if (OnArtifactUpdate != null)
            {
                OnArtifactUpdate();
            }
        }
    }
    protected void S2C_BuyArtifactFastSucees(Pt _pt)
    {
        pt_artifact_fast_f016 pt = _pt as pt_artifact_fast_f016;
        if (pt != null)
        {
            // A status of 1 means bought. Any other value clears IsBuyFast and resets TimeCount to
            // 0, while buy_times is stored either way.
            IsBuyFast = pt.status == 1 ? true : false;
            if (IsBuyFast)
            {
                TimeCount = (int)pt.time;
            }
            else
            {
                TimeCount = 0;
            }
            BuyNumCount = (int)pt.buy_times;
            if (OnArtifactFastEvent != null)
            {
                OnArtifactFastEvent();
            }
        }
    }

    #region 神器天赋

    public System.Action OnArtifactTalentEvent;
    protected int curTalentLv;
    public int  GetCurTalentLv
    {
        get { return curTalentLv; }
    }
    
    protected void S2C_GetArtifactTalentInfo(Pt _pt)
    {
        pt_shenqi_awaken_f05e pt = _pt as pt_shenqi_awaken_f05e;
        if (pt != null)
        {
            // The talent red point is recomputed with the new level before OnArtifactTalentEvent
            // fires.
            curTalentLv = (int)pt.lev;

            UpdateArtifactTalentRedPoint();

            if (OnArtifactTalentEvent != null)
            {
                OnArtifactTalentEvent();
            }
        }
    }

    /// <summary>
    /// 神器天赋红点
    /// </summary>
    private void UpdateArtifactTalentRedPoint()
    {
        // The red point is removed first and added back only when every check passes. curLev must
        // be known and at least the value of config parameter 1214. The backpack must hold at
        // least the count of the first item listed for the current talent level, a next talent
        // level must exist, and curLev must meet rankRestriction. With a needed count of 5 and 4
        // owned, the red point stays off.
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.ArtifactTalent);
        if (curLev != -1 && curLev >= ConfigMng.Instance.GetParaRef(1214).val)
        {
            AwakenConfigRef _ref = ConfigMng.Instance.GetArtifactTrainRef(GetCurTalentLv);
            AwakenConfigRef _curRef = ConfigMng.Instance.GetArtifactTrainRef(GameCenter.artifactMng.GetCurTalentLv + 1);
            if (GameCenter.inventoryMng.GetNumberByID(_ref.itemID[0].eid) >= (ulong)_ref.itemID[0].count && _curRef != null && curLev >= _ref.rankRestriction)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.ArtifactTalent);
            }
        }
    }

    #endregion

    #region 请求与返回

    /// <summary>
    /// 请求神器信息
    /// </summary>
    /// <returns></returns>
    public void C2S_ReqArtifactInfo()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)cmd_def.C2S_Cmd_Artifact_GetArtifactInfo
        });
    }
    /// <summary>
    /// 请求解锁神器
    /// </summary>
    /// <param name="_id">神器id</param>
    public void C2S_ReqUnlockArtifact(int _id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003()
        {
            action = (int)cmd_def.C2S_Cmd_Artifact_UnlockArtifactInfo,
            data = (ulong)_id
        });
    }
    public void C2S_ReqActiveArtifact(int _id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003()
        {
            action = (int)cmd_def.C2S_Cmd_Artifact_ActiveArtifactInfo,
            data = (ulong)_id
        });
    }
    public void C2S_ReqUpArtifact()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)cmd_def.C2S_Cmd_Artifact_UpArtifactInfo
        });
    }
    public void C2S_ReqBuyArtifactFast()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)cmd_def.C2S_Cmd_ArtifactCopy_Ask_Buy_Artifact_Fast
        });
    }

    public void C2S_ReqBuyArtifactFastInfo()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)cmd_def.C2S_Cmd_ArtifactCopy_Ask_Cur_Artifact_Fast
        });
    }

    #region 神器天觉

    /// <summary>
    /// 请求神器天赋信息
    /// </summary>
    /// <returns></returns>
    public void C2S_ReqArtifactTalentInfo()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)StNetCSType.C_ShenQiAwakenUpdateInfo
        });
    }
    /// <summary>
    /// 请求购买神器天觉
    /// </summary>
    /// <returns></returns>
    public void C2S_ReqBuyArtifactUpGrade()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)StNetCSType.C_BuyShenQiTrain
        });
    }

    #endregion

    #endregion
    protected void UpdateArtifact(bool _equip)
    {
        if (CurUseArtifactInfo != null && GameCenter.mainPlayerMng != null && GameCenter.mainPlayerMng.MainPlayerInfo != null)
        {
        }
    }

    public void SetArtifactRedPoint()
    {
        // Nothing changes until the first artifact packet has set curLev. After that, the red
        // point is turned on at the first artifact that can level up or be activated, and removed
        // if none can.
        if (curLev == -1)
            return;
        foreach (ArtifactInfo item in artifactsDic.Values)
        {
            if (item.IsCanUplev || item.IsCanActive)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.Artifact);
                return;
            }
        }
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.Artifact);
    }

    protected void IniteData()
    {
        // An ArtifactInfo is added only for config ids not already present, so calling this on a
        // filled dictionary keeps existing entries and their state.
        FDictionary dicTable = ConfigMng.Instance.GetArtifactRefTable();
        foreach (ArtifactRef itemInfo in dicTable.Values)
        {
            if (!artifactsDic.ContainsKey(itemInfo.id))
            {
                artifactsDic[itemInfo.id] = new ArtifactInfo(itemInfo, main.MainPlayerInfo);
            }
        }
    }
}
