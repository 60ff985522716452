/*
 * Builds one TreasureBookData per growth type from the config table and combines them into
 * progress and grade values for the main player. TreasureBookInfo creates the entries on
 * construction and routes each server progress record to the entry whose type id matches; each
 * entry keeps that progress in its TreasureBookSerData. An entry's target value is looked up in
 * the growth config row for the player's level plus peak level, so targets move as the player
 * levels. TreasureBookInfo sums the targets over entries whose function is open and compares the
 * player's fight value with that sum to choose a grade icon.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using st.net.NetBase;


/// <summary>
/// Pairs one static growth type with its server progress; growthConfigRef is overwritten each time
/// CurGrowthConfigRef is read.
/// </summary>
public class TreasureBookData
{
    #region 属性
    protected GrowthTypeRef growthTypeRef;
    protected GrowthConfigRef growthConfigRef;
    protected TreasureBookSerData serData;
    #endregion

    /// <summary>
    /// A null type leaves both the type and the progress object null, so later UpdataSerData calls
    /// only log an error and the getters that check for null return zero or false.
    /// </summary>
    public TreasureBookData(GrowthTypeRef _curRef)
    {
        if (_curRef != null)
        {
            growthTypeRef = _curRef;
            // Progress starts from a record built with this type and 0 until the first server
            // update arrives.
            serData = new TreasureBookSerData(_curRef.growthType, 0);
        }
    }

    public void UpdataSerData(growth_bible_info _data)
    {
           if (serData != null)
            serData.UpdataProcess(_data);
            else
            {
                Debug.LogError("serData为NULL");
            }
      }


    #region get

 
    public GrowthTypeRef CurGrowthTypeRef
    {
        get
        {
            return growthTypeRef;
        }
    }


    /// <summary>
    /// Reads the config row keyed by level plus peak level, clamped to between 0 and the number of
    /// rows. Example: level 80 with peak level 5 and 100 rows reads key 85, while level 100 with
    /// peak level 30 is clamped to key 100. A missing key stores null, logs an error and returns
    /// null; missing player info counts as level 0.
    /// </summary>
    public GrowthConfigRef CurGrowthConfigRef
        {
            get
            {
                int mlv = GameCenter.mainPlayerMng.MainPlayerInfo == null ? 0 : GameCenter.mainPlayerMng.MainPlayerInfo.Level;
                int mplv = GameCenter.mainPlayerMng.MainPlayerInfo == null ? 0 : GameCenter.mainPlayerMng.MainPlayerInfo.PeakLv;
                int ic = ConfigMng.Instance.GrowConfigDic.Count;
                int plv = mlv + mplv;
                plv = Mathf.Clamp(plv, 0, ic);
                if (ConfigMng.Instance.GrowConfigDic.ContainsKey(plv))
                {
                    growthConfigRef = ConfigMng.Instance.GrowConfigDic[plv];
                }
                else
                {
                    growthConfigRef = null;
                    Debug.LogError("找不到等级为" + plv + "静态表配置");
                }
                return growthConfigRef;
            }
        }

      

      /// <summary>
      /// 返回当前的进度数据（动态数据）
      /// </summary>
      public TreasureBookSerData CurTreasureBookSerData
        {
            get
            {
                return serData;
            }
        }

      /// <summary>
      /// 当前是否已经开启了该功能
      /// </summary>
      public bool IsCurFucntionOpened
        {
            get
            {
                // Maps each growth type to the function that gates it, without showing a message.
                // Both mount types share the mount gate, and any type not listed counts as open,
                // so it still adds to TreasureBookInfo's totals.
                switch (CurGrowthTypeRef.growthType)
                {
                    case GrowthType.LEVELEXP://等级
                        return JugeIsFunOpenNoTip((int)FunctionType.Fun_MainPlayer_level, 1);
                       
                    case GrowthType.STRENGTHEN://强化

                        return JugeIsFunOpenNoTip((int)FunctionType.Fun_EquipMent, 1);

                    case GrowthType.CHARGESTAR://充能
                        return JugeIsFunOpenNoTip((int)FunctionType.Fun_EquipMent, 2);

                    case GrowthType.RECAST://重铸
                        return JugeIsFunOpenNoTip((int)FunctionType.Fun_EquipMent,3);

                    case GrowthType.DIAMONDS://宝石
                        return JugeIsFunOpenNoTip((int)FunctionType.Fun_EquipMent,4);

                    case GrowthType.MOUNTLEVEL://坐骑
                        return JugeIsFunOpenNoTip((int)FunctionType.Fun_Moun,1);
                        
                    case GrowthType.MOUNTEQUIP://装备 同坐骑
                        return JugeIsFunOpenNoTip((int)FunctionType.Fun_Moun,1);
                        
                    case GrowthType.SIKLL://技能
                        return JugeIsFunOpenNoTip((int)FunctionType.Fun_Skill,1);

                    case GrowthType.SOULLINK://英灵

                        return JugeIsFunOpenNoTip((int)FunctionType.Fun_Entourage,1);
                    case GrowthType.PETGROWTH://宠物
                        return JugeIsFunOpenNoTip((int)FunctionType.Fun_Pet,1);
                    case GrowthType.MILITARYRANK://军衔
                        return JugeIsFunOpenNoTip((int)FunctionType.Fun_military,1);

                    case GrowthType.RELIC://遗物
                        return JugeIsFunOpenNoTip((int)FunctionType.Fun_Belefend,1);

                    case GrowthType.ACHIEVEMENT://成就
                        return JugeIsFunOpenNoTip((int)FunctionType.Fun_Achievement,1);

                    case GrowthType.LEGIONPLUS://军团
                        return JugeIsFunOpenNoTip((int)FunctionType.Fun_Guild, 1);

                    case GrowthType.TITLE://头衔
                        return JugeIsFunOpenNoTip((int)FunctionType.Fun_Title,1);

                    default:
                        return true;
                }
            }
        }

     

      /// <summary>
      /// 当前的操作按钮
      /// </summary>
        public void Action()
        {
            // Each case first checks its gate through JugeIsFunOpen, which shows message 163 and
            // stops when the function is closed, then opens the matching window and sub-page.
            // LEVELEXP only checks its gate and opens nothing, which matches IsHideActionBtn
            // hiding the button for that type.
            switch (CurGrowthTypeRef.growthType)
            {
                case GrowthType.LEVELEXP://等级

                    if (!JugeIsFunOpen((int)FunctionType.Fun_MainPlayer_level, 1))
                        return;

                    break;

                case GrowthType.STRENGTHEN://强化

                    //判断是否满足条件
                    if (!JugeIsFunOpen((int)FunctionType.Fun_EquipMent, 1))
                        return;

                    GameCenter.inventoryMng.CurSelectEquip = null;
                    GameCenter.uIMng.SwitchToUI(GUIType.MAINPLAYER_EQUIPMENT, SubGUIType.STRENG);
                    break;

                case GrowthType.CHARGESTAR://充能

                    //判断是否满足条件
                    if (!JugeIsFunOpen((int)FunctionType.Fun_EquipMent, 2))
                        return;

                    //跳转到玩家界面,并且跳转到对应的界面
                    GameCenter.uIMng.SwitchToUI(GUIType.MAINPLAYER_EQUIPMENT, SubGUIType.STARUP);
                    break;

                case GrowthType.RECAST://重铸

                    if (!JugeIsFunOpen((int)FunctionType.Fun_EquipMent, 3))
                        return;

                    // The equipment window's second tab holds the recast page.
                    GameCenter.uIMng.SwitchToUI(GUIType.MAINPLAYER_EQUIPMENT, SubGUIType.STRENG);
                    break;
        
                case GrowthType.DIAMONDS://宝石

                    //判断是否满足条件
                    if (!JugeIsFunOpen((int)FunctionType.Fun_EquipMent, 4))
                        return;


                        GameCenter.uIMng.SwitchToUI(GUIType.MAINPLAYER_EQUIPMENT, SubGUIType.INLAY);
                    break;

                case GrowthType.MOUNTLEVEL://坐骑

                    if (!JugeIsFunOpen((int)FunctionType.Fun_Moun, 1))
                        return;

                    GameCenter.uIMng.SwitchToUI(GUIType.MOUNT, SubGUIType.MOUNTFEED);
                    break;

                case GrowthType.MOUNTEQUIP://装备 同坐骑

                    if (!JugeIsFunOpen((int)FunctionType.Fun_Moun, 1))
                        return;

                    GameCenter.uIMng.SwitchToUI(GUIType.MOUNT, SubGUIType.AWAKEN);
                    break;
        
                case GrowthType.SIKLL://技能

                    if (!JugeIsFunOpen((int)FunctionType.Fun_Skill, 1))
                        return;
                    
                     GameCenter.uIMng.SwitchToUI(GUIType.SKILLUPGRADE, SubGUIType.SKILLUPGRUADE);
                     break;
                     
                     
                	case GrowthType.SOULLINK://英灵

                    if (!JugeIsFunOpen((int)FunctionType.Fun_Entourage, 1))
                        return;

                    GameCenter.uIMng.SwitchToUI(GUIType.ENTOURAGE_MAIN);

                    break;
        
                case GrowthType.PETGROWTH://宠物

                    if (!JugeIsFunOpen(10, 1))
                        return;

                    //跳转到UI界面
                    GameCenter.uIMng.SwitchToUI(GUIType.PET, SubGUIType.PETIMPROVEMENT);
                    break;
            
                case GrowthType.MILITARYRANK://军衔
                    if (!JugeIsFunOpen((int)FunctionType.Fun_military, 1))
                        return;
                    GameCenter.uIMng.SwitchToUI(GUIType.MILITARY);
                    break;
        
                case GrowthType.ACHIEVEMENT://成就

                    if (!JugeIsFunOpen((int)FunctionType.Fun_Achievement, 1))
                        return;
                    GameCenter.uIMng.SwitchToUI(GUIType.ACHIEVEMENT);
                    break;
                case GrowthType.LEGIONPLUS://军团

                    if (!JugeIsFunOpen((int)FunctionType.Fun_Guild, 1))
                        return;

                    //判断是否已经有军团，如果有军团则跳转到升级系统。如果没有，给出提示
                    if (!GameCenter.mainPlayerMng.MainPlayerInfo.IsJoinedGuild)
                    {
                        GameCenter.messageMng.AddClientMsg(358);
                        return;
                    }
                    
                    GameCenter.uIMng.SwitchToUI(GUIType.GUILDMAIN, SubGUIType.GUILDBUILDING);//军团升级系统

                    break;

                case GrowthType.TITLE://头衔

                    if (!JugeIsFunOpen((int)FunctionType.Fun_Title, 1))
                        return;
                    GameCenter.uIMng.SwitchToUI(GUIType.PLAYERHEADICON, SubGUIType.TITLE);
                    break;
                    
                default:
                    break;

            }
        }
        /// <summary>
        /// 判断子系统是否开启
        /// </summary>
        /// <param name="_systemID"></param>
        /// <param name="_tabID"></param>
        /// <returns></returns>
        protected bool JugeIsFunOpen(int _systemID, int _tabID)
        {
            // A closed function adds client message 163 before false is returned;
            // JugeIsFunOpenNoTip makes the same check without the message.
            bool bReturn = GameCenter.mainPlayerMng.IsCanOpenFun((FunctionType)_systemID);
            if (bReturn == false)
            {
                GameCenter.messageMng.AddClientMsg(163);
            }
            return bReturn;
        }
        /// <summary>
        /// 判断子系统是否开启
        /// </summary>
        /// <param name="_systemID"></param>
        /// <param name="_tabID"></param>
        /// <returns></returns>
        protected bool JugeIsFunOpenNoTip(int _systemID, int _tabID)
        {
            return GameCenter.mainPlayerMng.IsCanOpenFun((FunctionType)_systemID);
        }


      /// <summary>
      /// 当前一条数据的进度比值
      /// </summary>
      public float CurProcessRate
        {
            get
            {
                float rateValue = 0;
                // The rate stays zero unless both references and a positive target exist, which
                // also keeps the division from running with a zero target.
                if (CurGrowthTypeRef != null && CurTreasureBookSerData != null && CurMaxProcessValue>0)
                {
                    rateValue = Mathf.Clamp01(CurTreasureBookSerData.process / CurMaxProcessValue);
                    // A tiny positive rate is raised to 0.001 so started progress never reads as
                    // empty. Example: process 1 against a target of 5000 gives 0.0002, shown as
                    // 0.001; process 6000 against 5000 clamps to 1.
                    return rateValue <= 0.001f && rateValue > 0 ? 0.001f : rateValue;
                }
                else
                    return rateValue;
            }
        }

        /// <summary>
        /// 当前数据进度【显示值】（当前值/满足需要的值）
        /// </summary>
        public string CurProcess
        {
            get
            {
                // Example: process 1200 against a target of 1000 shows 1000/1000 because the
                // current part is clamped.
                return CurPorecessInMaxValue + "/" + CurMaxProcessValue;
            }
        }
        /// <summary>
        /// 当前的进度值【当前值】（当前超过了满足需要的值就只取满足需要的值）
        /// </summary>
      protected float CurPorecessInMaxValue
        {
            get
            {
                if (CurTreasureBookSerData != null)
                {

                    float temp = CurTreasureBookSerData.process;

                    // The cap is the same target that CurMaxProcessValue returns, so a target of 0
                    // clamps every value to 0.
                    temp = Mathf.Clamp(temp, 0f, CurMaxProcessValue);

                    return temp;
                }
                return 0;
            }
        }

        /// <summary>
        /// 当前满足需要的值
        /// </summary>
        public float CurMaxProcessValue
        {
            get
            {
                // Each read goes through CurGrowthConfigRef again, so the target follows the
                // player's current level, and a missing config row logs its error again; a type
                // absent from the row's growDic gives 0.
                if (CurGrowthConfigRef != null && CurGrowthTypeRef != null)
                    return CurGrowthConfigRef.growDic.ContainsKey(CurGrowthTypeRef.growthType) ? CurGrowthConfigRef.growDic[CurGrowthTypeRef.growthType] : 0;
                return 0;
            }
        }

        public bool IsHideActionBtn
        {
            get
            {
                // Only LEVELEXP hides the button, the one type whose Action opens no window.
                if (CurGrowthTypeRef != null)
                    return CurGrowthTypeRef.growthType == GrowthType.LEVELEXP;
                else
                    return false;
            }
        }

        #endregion

}






/// <summary>
/// Holds one TreasureBookData per growth type and derives the player's overall grade from them.
/// </summary>
public class TreasureBookInfo
{
    #region 属性
    /// <summary>
    /// Filled once by the constructor; UpdateDataList only updates entries already here and never
    /// adds new ones.
    /// </summary>
    protected List<TreasureBookData> dataList = new List<TreasureBookData>();
    #endregion

    #region 构造
    public TreasureBookInfo()
    {
        InitTreasureBookData();
    }

    #endregion

    #region get

    public List<TreasureBookData> DataList
    {
        get
        {
            return dataList;
        }
    }
    #endregion

    #region Function

    /// <summary>
    /// 更新数据列表
    /// </summary>
    /// <param name="_data"></param>
    public void UpdateDataList(pt_growth_bible_info_d178 _data)
    {
        // Each server record is matched to the entry whose type id equals growth_bible_id. A
        // record with no match only logs an error, and entries with no record keep their earlier
        // progress.
        for (int i = 0; i < _data.growth_bible_info.Count; i++)
        {
            if (dataList != null )
            {
                var value = dataList.Find(temp => temp.CurGrowthTypeRef.id == _data.growth_bible_info[i].growth_bible_id);
                if (value != null)
                    value.UpdataSerData(_data.growth_bible_info[i]);
                else
                    Debug.LogError("找不到ID为" + _data.growth_bible_info[i].growth_bible_id + "的静态表配置");
            }
        }
    }

    protected void InitTreasureBookData()
    {
        // Building runs only while the list is empty, so a repeated call does not add duplicates.
        if (dataList.Count <= 0)
        {
            FDictionary growthTypeRefTable = ConfigMng.Instance.GetGrowthTypeRefTable();
            if (growthTypeRefTable != null)
            {
                foreach (object o in growthTypeRefTable.Values)
                {
                    // Table values that are not GrowthTypeRef are skipped, so every entry has a
                    // non-null type reference.
                    GrowthTypeRef temp = o as GrowthTypeRef;
                    if (temp != null)
                    {
                        dataList.Add(new TreasureBookData(temp));
                    }
                }
            }
        }
    }

    #endregion

    #region get
    /// <summary>
    /// 当前角色的实际战力值
    /// </summary>
    public int MainPlayerFightValue
    {
        get
        {
            return GameCenter.mainPlayerMng.MainPlayerInfo == null ? 0 : GameCenter.mainPlayerMng.MainPlayerInfo.FightValue;
        }
    }
    /// <summary>
    /// 根据角色战力的等级变化
    /// </summary>
    public string FightValueGrade
    {
        get
        {
            string str = "Icon_S";

            // Grade bands over the rate: up to 0.2 is D, up to 0.35 is C, up to 0.5 is B, up to
            // 0.6 is A, and above 0.6 is S. The rate is recomputed at each comparison. Example:
            // fight value 3000 against a total target of 10000 gives 0.3, which is C.
            if (FightValueGradeRate <= 0.2f)
            {
                str = "Icon_D";
            }
            else if (FightValueGradeRate > 0.2f && FightValueGradeRate <= 0.35f)
            {
                str = "Icon_C";
            }
            else if (FightValueGradeRate > 0.35f && FightValueGradeRate <= 0.5f)
            {
                str = "Icon_B";
            }
            else if (FightValueGradeRate > 0.5f && FightValueGradeRate <= 0.6f)
            {
                str = "Icon_A";
            }
            else if (FightValueGradeRate > 0.6f )
            {
                str = "Icon_S";
            }
            return str;
        }
    }

    /// <summary>
    /// 当前角色的实际战力值占可能战力值的比值
    /// </summary>
    protected float FightValueGradeRate
    {
        get
        {
            // Only entries whose function is open count toward the total, the same sum that
            // ObjectiveFightValue returns.
            int mpf = 0;
            float temp = 0f;
            for (int i = 0; i < dataList.Count; i++)
            {
                if (dataList[i] != null && dataList[i].IsCurFucntionOpened)
                {

                    //有当前进度的进度比例加起来的值
                    if (dataList[i].CurTreasureBookSerData != null)
                    {
                        mpf += dataList[i].CurTreasureBookSerData.process;
                    }

                    //可能的战力=各项的总进度之和
                    temp += dataList[i].CurMaxProcessValue;
                }
            }
           // The result is the player's fight value over the summed targets, clamped to 0..1, and
           // 0 when no open entry has a target. Example: fight value 12000 against targets summing
           // to 10000 clamps to 1.
           return temp == 0 ? 0 : Mathf.Clamp01(MainPlayerFightValue / temp);

        }

    }

    /// <summary>
    /// 角色能达到的最大的战斗力
    /// </summary>
    public float ObjectiveFightValue
    {
        get
        {
            float temp = 0f;
            // Sums the targets of entries whose function is open, each target taken from the
            // config row for the player's current level.
            for (int i = 0; i < dataList.Count; i++)
            {
                if (dataList[i] != null && dataList[i].IsCurFucntionOpened)
                {
                    temp += dataList[i].CurMaxProcessValue;
                }
            }
            return temp;
        }
    }


    /// <summary>
    /// 当前主角的等级
    /// </summary>
    public string CurMainPlayLv
    {
        get
        {
            int lv = GameCenter.mainPlayerMng.MainPlayerInfo == null ? 0 : GameCenter.mainPlayerMng.MainPlayerInfo.Level;
            int peakLv = GameCenter.mainPlayerMng.MainPlayerInfo == null ? 0 : GameCenter.mainPlayerMng.MainPlayerInfo.PeakLv;

            // Example: level 80 with peak level 5 gives "80(5)", and missing player info gives
            // "0(0)".
            return lv + "(" + peakLv + ")";
        
        }
    
    }


  /// <summary>
  /// 当前主玩家的实际战力值是否超过最高战力值
  /// </summary>
    public bool CurFightValueIsEnough
    {
        get
        {
            // True when the fight value reaches the sum of open targets, including the case where
            // no open entry has a target and the sum is 0.
            return MainPlayerFightValue >= ObjectiveFightValue;
        }
    }
    #endregion
}
