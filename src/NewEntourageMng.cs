/*
 * Keeps the client's copy of the player's entourage roster, sends entourage requests to the server
 * and applies its replies. CreateNew builds or reuses the one instance. Init registers nine S2C
 * handlers with MsgHander, and UnRegist removes the same nine and clears the cached dictionaries,
 * so a reused instance is unregistered before it registers again. Replies fill entourageDic, move
 * entries in and out of curUsingNewEntourageInfoDic by fight type, and update the cooldown and
 * revive flags before raising System.Action events for listeners. The red-point checks combine
 * these dictionaries with config tables and inventory counts to add or delete function tips on the
 * main player manager.
 */
using System.Collections.Generic;
using System;
using st.net.NetBase;

/// <summary>
/// One object holds both the request senders and the reply handlers, so state written by a reply,
/// such as the property dictionary or the awaken snapshot, is read back by later calls on the same
/// instance.
/// </summary>
public class NewEntourageMng
{

    #region variable
    /// <summary>
    /// An absolute game time, not a duration. On success_action 1 it is success_data plus the
    /// truncated UnityEngine.Time.time, so readers compare it against Time.time. For example, 30
    /// received at time 100.7 gives 30 + 100 = 130.
    /// </summary>
    protected int fightCD;
    public int FightCD { get { return fightCD; } }
    /// <summary>
    /// Set true by S2C_EntourageFightState only when OnEntourageFightFinished has a subscriber;
    /// otherwise the handler leaves it unchanged. The public setter lets listeners reset it.
    /// </summary>
    protected bool IsfightCD;
    public bool GetIsfightCD { get { return IsfightCD; } set { IsfightCD = value; } }
    protected int entourageCD;
    public int EntourageCD { get { return entourageCD; } }
    /// <summary>
    /// Lets OnEntourageFightFinished listeners tell a revive (true, set by S2C_EntrouageRevive)
    /// from a fight-state reply (false). Both writes happen only when that event has a subscriber.
    /// </summary>
    protected bool IsRecoverEntourage;
    public bool GetIsRecoverEntourage { get { return IsRecoverEntourage; } set { IsRecoverEntourage = value; } }
    /// <summary>
    /// The eType of the last revived fighting entourage, cast to int. It is reset to 0 by
    /// fight-state replies that have a listener and by UnRegist.
    /// </summary>
    protected int recoverEntourageid;
    public int GetRecoverEntourageId { get { return recoverEntourageid; } set { recoverEntourageid = value; } }     //用来获取复活仙灵的Id 

    /// <summary>
    /// Keyed by the int prof/eType. Values are read back with an "as NewEntourageInfo" cast. It
    /// holds every entourage the server has listed, active or not, and entries are updated in place
    /// rather than replaced.
    /// </summary>
    protected FDictionary entourageDic = new FDictionary();
    public FDictionary EntourageDic { get { return entourageDic; } }

    /// <summary>
    /// Recounted on every read by walking all entries, so it costs a full pass each time. It is 0
    /// when the dictionary is empty.
    /// </summary>
    public int CurActiveEntourageNum
    {
        get
        {
            int activeNum = 0;
            foreach (NewEntourageInfo info in EntourageDic.Values)
            {
                if (info.IsActive)
                {
                    ++activeNum;
                }
            }
            return activeNum;
        }
    }

    /// <summary>
    /// Keyed by the server's ulong eType. It holds the same NewEntourageInfo instances as
    /// entourageDic, so an Update through either dictionary is seen by both. An entry is present
    /// only while its last single-info reply said FIGHTING or FIGHTINGDEAD.
    /// </summary>
    protected Dictionary<ulong, NewEntourageInfo> curUsingNewEntourageInfoDic = new Dictionary<ulong, NewEntourageInfo>();
    public Dictionary<ulong, NewEntourageInfo> CurUsingNewEntourageInfoDic { get { return curUsingNewEntourageInfoDic; } }
    protected NewEntourageInfo curSelectNewEntourageInfo;
    public NewEntourageInfo CurSelectNewEntourageInfo
    {
        get { return curSelectNewEntourageInfo; }
        // The event fires on every assignment, even when the same object is assigned again.
        // S2C_SingleNewEntourageInfo relies on this to refresh listeners after updating the
        // selected entry.
        set
        {
            curSelectNewEntourageInfo = value;
            if (null != OnSelectionEntourageChangeEvent)
            {
                OnSelectionEntourageChangeEvent();
            }
        }
    }
    /// <summary>
    /// Rebuilt from scratch on each death reply and holds only entries whose revive_time is above
    /// 0.
    /// </summary>
    protected List<dead_entourage_list> curDeadEntourageList = new List<dead_entourage_list>();
    public List<dead_entourage_list> CurDeadEntourageList { get { return curDeadEntourageList; } }
    /// <summary>
    /// A snapshot of the selected entry's awaken star count, taken before an awaken request.
    /// S2C_EntrouageAwakenInfo hands it to UpdateEntourageAwakenInfo as the before value.
    /// </summary>
    protected int curEntourageOldAwakenStartLv;
    public int GetCurEntourageOldAwakenStartLv { get { return curEntourageOldAwakenStartLv; } set { curEntourageOldAwakenStartLv = value; } }

    /// <summary>
    /// The server sends fightType as uint, so the handlers cast these values to uint before
    /// comparing.
    /// </summary>
    public enum EntourageEntourageFightType               //仙灵的战斗状态
    {
        NOTGET = 0,        //未召唤
        GET = 1,           //已召唤
        FIGHTING = 2,       //战斗中
        SETTLED = 3,         //已分解
        FIGHTINGDEAD = 4,     //战斗中已死亡
    }

    #endregion

    #region handler
    /// <summary>
    /// Each event is a plain delegate field, and every raise site checks it for null first, so
    /// having no listener is allowed.
    /// </summary>
    public System.Action OnSelectionEntourageChangeEvent;
    public System.Action OnEntourageExchangeEvent;
    public System.Action OnEntourageDeadRecoverEvent;
    public System.Action OnEntourageFightCDEvent;
    public System.Action OnEntourageFightFinished;
    public System.Action OnEntrouageAttributeUpdate;
    public System.Action OnEntrouageStateUpdate;
    public System.Action OnEntrouageAwakenStart;


    #endregion

    #region network

    #region send
    /// <summary>
    /// Each C2S method only builds a packet and passes it to NetMsgMng.SendMsg. None waits for a
    /// reply; results arrive later through the S2C handlers below. Int arguments are cast to ulong,
    /// so a negative value would be sent as a very large number.
    /// </summary>
    public void C2S_EntourageRuneUpLev(int _etype)
    {
        pt_action_int_d003 pt = new pt_action_int_d003();
        pt.action = 11049;
        pt.data = (ulong)_etype;
        NetMsgMng.SendMsg(pt);
    }
    public void C2S_EntourageRuneUpOrder(int _etype)                       //进阶操作
    {
        pt_action_int_d003 pt = new pt_action_int_d003();
        pt.action = 11050;
        pt.data = (ulong)_etype;
        NetMsgMng.SendMsg(pt);
    }
    /// <summary>
    /// Uses the two-field packet, with the entourage type in data_One and the second argument in
    /// data_Two.
    /// </summary>
    public void C2S_EntourageRuneRecast(int _etype, int _type)             //技能洗练
    {
        pt_action_two_int_d012 pt = new pt_action_two_int_d012();
        pt.action = 11051;
        pt.data_One = (ulong)_etype;
        pt.data_Two = (ulong)_type;
        NetMsgMng.SendMsg(pt);
    }
    /// <summary>
    /// The packet action is taken from the enum, so one method serves several list requests.
    /// </summary>
    public void C2S_EntourageAllList(NewEntourageActionType _action)             //向服务器申请仙灵陪伴状态
    {

        pt_action_d002 pt = new pt_action_d002();
        pt.action = (int)_action;
        NetMsgMng.SendMsg(pt);

    }

    /// <summary>
    /// The action code comes from the caller, while the id goes in data as ulong.
    /// </summary>
    public void C2S_Entourage(int _id, NewEntourageActionType _action)          //切换仙灵陪伴状态
    {
 
        pt_action_int_d003 pt = new pt_action_int_d003();
        pt.action = (int)_action;
        pt.data = (ulong)_id;
        NetMsgMng.SendMsg(pt);
    }
    public void C2S_EntourageLastIdList()  //服务器出战仙灵列表
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = 10036;
        NetMsgMng.SendMsg(pt);
      
    }

    public void C2S_EntourageFightList()  //出战仙灵列表
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = 11047;
        NetMsgMng.SendMsg(pt);

    }

    /// <summary>
    /// Each int is copied into an id_list entry as uint, in the caller's order. An empty input
    /// sends an empty list.
    /// </summary>
    public void C2S_Entourage(List<int> _idlist)                  //批量改变
    {
        pt_action_list_f014 pt = new pt_action_list_f014();
        pt.action = 1017;
        List<id_list> l_id = new List<id_list>();
        for (int i = 0, iMax = _idlist.Count; i < iMax; i++)
        {
            id_list data = new id_list();
            data.id = (uint)_idlist[i];
            l_id.Add(data);
        }
        pt.id_list = l_id;
        NetMsgMng.SendMsg(pt);
    }
    public void C2S_CancelFightInfo() //取消仙灵战斗
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = 1052;
        NetMsgMng.SendMsg(pt);
    }
    /// <summary>
    /// Both arguments go into the packet as uint fields rather than through the generic action
    /// packet.
    /// </summary>
    public void C2S_FightInfo(int _type, int _createtype)           //仙灵召唤 神魔只能召唤一个  传神魔 只能召唤神魔 仙人 只能召唤 仙人
    {
        pt_req_entourage_create_model_f03b pt = new pt_req_entourage_create_model_f03b();
        pt.etype = (uint)_type;
        pt.create_type = (uint)_createtype;
        NetMsgMng.SendMsg(pt);
    }
    public void C2S_EntourageAction(int id, int eqId, NewEntourageActionType _action)  //吞噬仙灵装备
    {
        pt_action_two_int_d012 pt = new pt_action_two_int_d012();
        pt.action = (int)_action;
        pt.data_One = (ulong)id;
        pt.data_Two = (ulong)eqId;
        NetMsgMng.SendMsg(pt);
    }
    public void C2S_SkillLevRest(int _etype, int _sort)           //技能洗练
    {
        pt_action_two_int_d012 pt = new pt_action_two_int_d012();
        pt.action = 11060;
        pt.data_One = (ulong)_etype;
        pt.data_Two = (ulong)_sort;
        NetMsgMng.SendMsg(pt);
    }
    public void C2S_FettersInfo()        //羁绊信息
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = 1218;
        NetMsgMng.SendMsg(pt);
    }
    public void C2S_FetterUp(int _id)  //升级羁绊
    {
        pt_action_int_d003 pt = new pt_action_int_d003();
        pt.action = 1219;
        pt.data = (ulong)_id;
        NetMsgMng.SendMsg(pt);
    }
    public void C2S_AskAttributeInfo(int _id)     //询问仙灵的属性信息
    {
        pt_action_int_d003 pt = new pt_action_int_d003();
        pt.action = 11062;
        pt.data = (ulong)_id;
        NetMsgMng.SendMsg(pt);
    }
    public void C2S_EntourageAddExp(int _itemID, int _id)    //添加仙灵经验           
    {
        pt_action_two_int_d012 pt = new pt_action_two_int_d012();
        pt.action = 1264;
        pt.data_One = (ulong)_itemID;
        pt.data_Two = (ulong)_id;
        NetMsgMng.SendMsg(pt);
    }
    /// <summary>
    /// Pairs an id list, built the same way as the batch request, with a single int in data.
    /// </summary>
    public void C2S_AskExchange(List<int> _soulId, int _type)
    {
        pt_action_list_and_data_f026 pt = new pt_action_list_and_data_f026();
        pt.action = 11029;
        pt.data = _type;
        List<id_list> l_id = new List<id_list>();
        for (int i = 0, iMax = _soulId.Count; i < iMax; i++)
        {
            id_list data = new id_list();
            data.id = (uint)_soulId[i];
            l_id.Add(data);
        }
        pt.id_list = l_id;
        NetMsgMng.SendMsg(pt);

    }          //请求兑换仙灵

    /// <param name="_leftid"> 被替换的仙灵Id</param>
    /// <param name="_rightid"> 替换仙灵的Id</param>
    /// <param name="_type"> 1 属性克隆 2属性装备克隆 3全部</param>
    public void C2S_AskEntourageInHeriteInfo(int _leftid, int _rightid, int _type)
    {
        // Order is fixed: replaced id, replacing id, then the clone mode from the param tags
        // above.
        pt_action_tri_int_f025 pt = new pt_action_tri_int_f025();
        pt.action = 11046;
        pt.data_One = (ulong)_leftid;
        pt.data_Two = (ulong)_rightid;
        pt.data_Three = (ulong)_type;
        NetMsgMng.SendMsg(pt);
    }

    /// <summary>
    /// Order matters. The current awaken star count is stored first so the result handler can
    /// compare it, then an attribute request is sent to refill CurEntouragePropertyValueDic, and
    /// only then is the awaken request sent. CurSelectNewEntourageInfo must not be null here.
    /// </summary>
    public void C2S_AskEntourageAwaken(int _id)
    {
        curEntourageOldAwakenStartLv = CurSelectNewEntourageInfo.CurAwakenStarNum;
        C2S_AskAttributeInfo(_id);
        IsOnClick = true;
        pt_action_int_d003 pt = new pt_action_int_d003();
        pt.action = 11123;
        pt.data = (ulong)_id;
        NetMsgMng.SendMsg(pt);
    }


    #endregion
    #region receive
    /// <summary>
    /// Each entry is wrapped with isActive forced to false, then merged by prof. Existing instances
    /// are updated in place, so references held by curUsingNewEntourageInfoDic and the current
    /// selection stay valid. Entries missing from the packet are kept unchanged. No events or
    /// red-point checks run here.
    /// </summary>
    protected void S2C_AllNewEntourageList(Pt _pt)             //收到仙灵列表
    {
        NewEntourageInfo tempInfo = null;
        pt_entourage_list_new_f035 pt = _pt as pt_entourage_list_new_f035;
        if (pt != null)
        {
            foreach (entourage_list_new data in pt.entourage_list)
            {
                NewEntourageMngData infodata = new NewEntourageMngData(data);
                infodata.isActive = false;
                if (entourageDic.ContainsKey(infodata.prof))
                {
                    tempInfo = entourageDic[infodata.prof] as NewEntourageInfo;
                    tempInfo.UpDateAll(infodata);
                }
                else
                {
                    entourageDic[infodata.prof] = new NewEntourageInfo(infodata);
                }
            }
        }

    }
    /// <summary>
    /// Updates one entry and keeps the fighting dictionary in step with its fight type. If the
    /// entry is the current selection, it is reassigned to raise the selection event. Tips and
    /// OnEntrouageStateUpdate run even when the eType is unknown.
    /// </summary>
    protected void S2C_SingleNewEntourageInfo(Pt _pt)      //收到仙灵单个仙灵信息
    {
        NewEntourageInfo tempInfo = null;
        pt_entourage_info_new_f036 pt = _pt as pt_entourage_info_new_f036;
        if (pt != null)
        {

            // entourageDic uses an int key, while curUsingNewEntourageInfoDic below uses the raw
            // ulong pt.eType.
            int textId = (int)pt.eType;
            if (entourageDic.ContainsKey(textId))
            {
                tempInfo = entourageDic[textId] as NewEntourageInfo;

                if (tempInfo != null)
                {
                    tempInfo.Update(pt);
                    
                    // FIGHTINGDEAD still counts as fighting, so a dead fighter stays in the
                    // dictionary where the death and revive handlers can find it.
                    if (pt.fightType == (uint)EntourageEntourageFightType.FIGHTING || pt.fightType == (uint)EntourageEntourageFightType.FIGHTINGDEAD)
                    {
                        if (!curUsingNewEntourageInfoDic.ContainsKey(pt.eType))
                        {
                            curUsingNewEntourageInfoDic.Add(pt.eType, tempInfo);
                        }
                    }
                    else
                    {
                        if (curUsingNewEntourageInfoDic.ContainsKey(pt.eType))
                        {
                            curUsingNewEntourageInfoDic.Remove(pt.eType);
                        }
                    }
                    // Matched by ConfigID rather than by reference, then reassigned so the setter
                    // raises OnSelectionEntourageChangeEvent.
                    if (curSelectNewEntourageInfo != null && tempInfo.ConfigID == curSelectNewEntourageInfo.ConfigID)
                    {
                        CurSelectNewEntourageInfo = tempInfo;
                    }
                }
            }
            EntourageTip();
            CheckAllInfoRedPoint();
            if (null != OnEntrouageStateUpdate)
            {
                OnEntrouageStateUpdate();
            }
        }
    }

    /// <summary>
    /// Clears the entourage objects first, then applies the cooldown. success_action 1 starts a
    /// cooldown and raises the cooldown event, 2 zeroes it, and any other value keeps the old
    /// fightCD. The flag resets below happen only when OnEntourageFightFinished has a subscriber.
    /// </summary>
    protected void S2C_EntourageFightState(Pt _pt)      //召唤成功
    {
        pt_entourage_succeed_new_f037 pt = _pt as pt_entourage_succeed_new_f037;
        if (pt != null)
        {

            GameCenter.ClearEntourageObj();
            if (pt.success_action == 1)
            {
                fightCD = (int)pt.success_data + (int)UnityEngine.Time.time;
                if (null != OnEntourageFightCDEvent)
                {
                    OnEntourageFightCDEvent();
                }
            }
            else if (pt.success_action == 2)
            {
                fightCD = 0;
            }
            if (null != OnEntourageFightFinished)
            {
                IsRecoverEntourage = false;
                recoverEntourageid = 0;
                IsfightCD = true;
                OnEntourageFightFinished();
            }
        }
    }
    /// <summary>
    /// Only entourages currently in the fighting dictionary are updated; replies for any other type
    /// are ignored.
    /// </summary>
    protected void S2C_EntrouageAwake(Pt _pt)
    {
        pt_entourage_create_model_f03a pt = _pt as pt_entourage_create_model_f03a;
        if (pt != null)
        {
            if (curUsingNewEntourageInfoDic.ContainsKey(pt.etype))
            {
                curUsingNewEntourageInfoDic[pt.etype].Update(pt);
            }
        }
    }
    /// <summary>
    /// The list is cleared and refilled. An entry with revive_time 0 is still marked dead on its
    /// fighting info through Update(false), but it is not kept in the list. For example, entries
    /// with revive_time 5 and 0 leave one list item, and both infos are updated.
    /// </summary>
    protected void S2C_EntourageDead(Pt _pt)            //收到仙灵死亡
    {
        pt_entourage_die_new_f038 pt = _pt as pt_entourage_die_new_f038;
        if (pt != null)
        {
            curDeadEntourageList.Clear();
            for (int i = 0; i < pt.dead_entourage_list.Count; ++i)
            {
                if (pt.dead_entourage_list[i].revive_time > 0)
                {
                    curDeadEntourageList.Add(pt.dead_entourage_list[i]);
                }

                if (curUsingNewEntourageInfoDic.ContainsKey(pt.dead_entourage_list[i].etype))
                {
                    NewEntourageInfo info = curUsingNewEntourageInfoDic[pt.dead_entourage_list[i].etype];
                    if (null != info)
                    {
                        info.Update(false);
                    }
                }
            }
            if (null != OnEntourageDeadRecoverEvent)
            {
                OnEntourageDeadRecoverEvent();
            }
        }
    }
    /// <summary>
    /// Acts only on a type in the fighting dictionary. It stores the id even when no listener
    /// exists, but sets IsRecoverEntourage only when there is one.
    /// </summary>
    protected void S2C_EntrouageRevive(Pt _pt)          //收到仙灵复活
    {
        pt_entourage_revive_new_f039 pt = _pt as pt_entourage_revive_new_f039;
        if (pt != null)
        {
            if (curUsingNewEntourageInfoDic.ContainsKey(pt.etype))
            {
                recoverEntourageid = (int)pt.etype;

                if (null != OnEntourageFightFinished)
                {
                    IsRecoverEntourage = true;
                    OnEntourageFightFinished();
                }
            }
        }
    }
    /// <summary>
    /// Only raises OnEntourageExchangeEvent; no cached state changes.
    /// </summary>
    protected void S2C_EntourageExchangeSucc(Pt _pt)    //收到仙灵兑换
    {
        pt_entourage_debt_exchange_succ_f030 pt = _pt as pt_entourage_debt_exchange_succ_f030;
        if (pt != null)
        {
            if (null != OnEntourageExchangeEvent)
            {
                OnEntourageExchangeEvent();
            }
        }
    }
    /// <summary>
    /// Replaces the whole property map. If a propertyId repeats, the last value wins, and
    /// propertyVal is narrowed to int.
    /// </summary>
    protected void S2C_EntrouageAttributeInfo(Pt _pt)  //收到仙灵属性
    {
        pt_entourage_property_f033 pt = _pt as pt_entourage_property_f033;
        if (pt != null)
        {
            property_list data = null;
            CurEntouragePropertyValueDic.Clear();
            for (int i = 0; i < pt.property_list.Count; ++i)
            {
                data = pt.property_list[i];
                CurEntouragePropertyValueDic[(ActorPropertyTag)data.propertyId] = (int)data.propertyVal;
            }
            if (null != OnEntrouageAttributeUpdate)
            {
                OnEntrouageAttributeUpdate();
            }
        }
    }
    /// <summary>
    /// The base info is always updated. The awaken comparison and OnEntrouageAwakenStart run only
    /// when CurEntouragePropertyValueDic holds values, i.e. after an attribute reply has filled it;
    /// this handler does not clear it, so an earlier reply also counts.
    /// </summary>
    protected void S2C_EntrouageAwakenInfo(Pt _pt)
    {
        pt_new_entourage_info_f066 pt = _pt as pt_new_entourage_info_f066;
        if (pt != null)
        {
            if (entourageDic.ContainsKey((int)pt.etype))
            {
                NewEntourageInfo _info = entourageDic[(int)pt.etype] as NewEntourageInfo;
                _info.UpdateNewEntourageInfo(pt);
                if (CurEntouragePropertyValueDic.Count > 0)
                {
                    _info.UpdateEntourageAwakenInfo(curEntourageOldAwakenStartLv, CurEntouragePropertyValueDic);
                    if (null != OnEntrouageAwakenStart)
                    {
                        OnEntrouageAwakenStart();
                    }
                }  
            }
        }
    }
    #endregion

    #endregion

    #region function

    /// <summary>
    /// Removes exactly the nine handlers Init adds, then clears the roster, property and fighting
    /// caches. fightCD, the dead list and the selection keep their values.
    /// </summary>
    protected void UnRegist(MainPlayerMng _main)
    {
        MsgHander.UnRegist(pt_entourage_debt_exchange_succ_f030._MsgID, S2C_EntourageExchangeSucc);
        MsgHander.UnRegist(pt_entourage_property_f033._MsgID, S2C_EntrouageAttributeInfo);
        MsgHander.UnRegist(pt_entourage_list_new_f035._MsgID, S2C_AllNewEntourageList);
        MsgHander.UnRegist(pt_entourage_info_new_f036._MsgID, S2C_SingleNewEntourageInfo);
        MsgHander.UnRegist(pt_entourage_succeed_new_f037._MsgID, S2C_EntourageFightState);
        MsgHander.UnRegist(pt_entourage_die_new_f038._MsgID, S2C_EntourageDead);
        MsgHander.UnRegist(pt_entourage_revive_new_f039._MsgID, S2C_EntrouageRevive);
        MsgHander.UnRegist(pt_entourage_create_model_f03a._MsgID, S2C_EntrouageAwake);
        MsgHander.UnRegist(pt_new_entourage_info_f066._MsgID, S2C_EntrouageAwakenInfo);

        entourageDic.Clear();
        CurEntouragePropertyValueDic.Clear();
        CurUsingNewEntourageInfoDic.Clear();
        recoverEntourageid = 0;
    }

    /// <summary>
    /// A null manager logs an error and returns null. An existing instance is unregistered before
    /// Init, so its handlers are not registered twice and its caches start empty. The same instance
    /// is then returned; otherwise a new one is built and returned without being stored on _main
    /// here.
    /// </summary>
    public static NewEntourageMng CreateNew(MainPlayerMng _main)
    {
        if (null == _main)
        {
            UnityEngine.Debug.LogError("MainPlayerMng 数据为空");
            return null ;
        }
        NewEntourageMng newMng;
        if(null == _main.newentourageMng)
        {
            newMng = new NewEntourageMng();
            newMng.Init(_main);
            return newMng;
        }
        else 
        {
            _main.newentourageMng.UnRegist(_main);
            _main.newentourageMng.Init(_main);
            return _main.newentourageMng;
        }
    }
    /// <summary>
    /// Must pair with UnRegist. Calling it twice without unregistering would register each handler
    /// again.
    /// </summary>
    protected void Init(MainPlayerMng _main)
    {
        MsgHander.Regist(pt_entourage_debt_exchange_succ_f030._MsgID, S2C_EntourageExchangeSucc);
        MsgHander.Regist(pt_entourage_property_f033._MsgID, S2C_EntrouageAttributeInfo);
        MsgHander.Regist(pt_entourage_list_new_f035._MsgID, S2C_AllNewEntourageList);
        MsgHander.Regist(pt_entourage_info_new_f036._MsgID, S2C_SingleNewEntourageInfo);
        MsgHander.Regist(pt_entourage_succeed_new_f037._MsgID, S2C_EntourageFightState);
        MsgHander.Regist(pt_entourage_die_new_f038._MsgID, S2C_EntourageDead);
        MsgHander.Regist(pt_entourage_revive_new_f039._MsgID, S2C_EntrouageRevive);
        MsgHander.Regist(pt_entourage_create_model_f03a._MsgID, S2C_EntrouageAwake);
        MsgHander.Regist(pt_new_entourage_info_f066._MsgID, S2C_EntrouageAwakenInfo);
    }

    /// <summary>
    /// Js事件发生
    /// </summary>
    protected void CheckTip(ActorBaseTag _tag, int _value, bool _state)
    {
        // Runs EntourageTip at most once. For Level or Coin the match happens on the first pass;
        // any other tag matches only when its int value is between 9001 and 9028. For example,
        // value 9010 breaks at i = 9010, and value 9029 never triggers.
        for ( int i = 9001; i < 9029;i++ )
        {
            if ((int)_tag == i || _tag == ActorBaseTag.Level||_tag == ActorBaseTag.Coin)
            {
                EntourageTip();
                break;
            }            
        }
    }

    /// <summary>
    /// 检查红点
    /// </summary>
    public void EntourageTip()
    {
        // && binds tighter than ||, so CanGet alone adds the dot, while the upgrade branch also
        // needs IsUsing and the Entourage function to be open. The first match adds the dot and
        // returns; if nothing matches, the dot is deleted.
        foreach (NewEntourageInfo info in EntourageDic.Values)
        {
            if (info.CanGet || (info.IsUsing && (info.CanUpStar || info.CanUpSkill || info.CanLevel || info.FettersCanLvUp)) && GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.Entourage))
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.Entourage);
                return;
            }
        }
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.Entourage);
    }

    /// <summary>
    /// Returns without touching any dot when the Entourage function is closed. Otherwise it sets,
    /// in order, the rune level-up dot from fighting entourages, the rune step dot from all
    /// entourages, the fight-count dot and the awaken dot.
    /// </summary>
    public void CheckAllInfoRedPoint()
    {
        bool canUp = true;
        bool canUpgrade = true;
        if (!GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.Entourage))
        {
            return;
        }
        // The first fighting entourage that can level adds the dot and stops the loop; each one
        // before it deletes the dot. Levelling is blocked when any required item count is above
        // the count held by type, or when GetLv has reached upgradelimitOne. For example, limit 10
        // and level 10 block it.
        foreach (NewEntourageInfo info in curUsingNewEntourageInfoDic.Values)
        {
            if (info.IsActive && info.GetCanHave && GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.HeroRune))
            {
                HeroRuneOpenRef selfqualityLimit = ConfigMng.Instance.GetHeroRuneOpenRef(info.quility);
                HeroRuneRef selfruneuplevConfig = ConfigMng.Instance.GetHeroRuneRef(info.Prof);
                EquipmentRef selfruneuplevRef = ConfigMng.Instance.GetEquipmentRef(selfruneuplevConfig.propsid);
                HeroRuneUpGradeOneRef selfRuneUpGradeOne = ConfigMng.Instance.GetHeroRuneUpGradeOneRef(info.GetLv);
                for (int i = 0; i < selfRuneUpGradeOne.itemList.Count; i++)
                {
                    if ((selfRuneUpGradeOne.itemList[i].count > GameCenter.inventoryMng.GetNumberByType(selfRuneUpGradeOne.itemList[i].eid)) || selfqualityLimit.upgradelimitOne <= info.GetLv)
                    {
                        canUp = false;
                        break;
                    }
                    else
                    {
                        canUp = true;
                    }
                }

                if (canUp)
                {
                    GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.HeroRuneUpLv);
                    break;
                }
                else
                {
                    GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.HeroRuneUpLv);
                }
            }
            else
            {
                GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.HeroRuneUpLv);
            }
        }
        // Same pattern over the whole roster, using the step table keyed by GetStep instead of the
        // level table.
        foreach (NewEntourageInfo info in EntourageDic.Values)
        {
            if (info.IsActive && info.GetCanHave && GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.HeroRune))
            {
                HeroRuneOpenRef selfqualityLimit = ConfigMng.Instance.GetHeroRuneOpenRef(info.quility);
                HeroRuneRef selfruneuplevConfig = ConfigMng.Instance.GetHeroRuneRef(info.Prof);
                EquipmentRef selfruneuplevRef = ConfigMng.Instance.GetEquipmentRef(selfruneuplevConfig.propsid);
                HeroRuneUpGradeTwoRef selfRuneUpgradeTwo = ConfigMng.Instance.GetHeroRuneUpGradeTwoRef(info.GetStep);
                // The step-up dot compares against the equipment looked up from propsid, not a
                // per-step item. A step at or above upgradelimitTwo blocks it; 0 is no limit.
                if ((selfRuneUpgradeTwo.needItemNumOne > GameCenter.inventoryMng.GetNumberByType(selfruneuplevRef.id)) || (selfqualityLimit.upgradelimitTwo != 0 && selfqualityLimit.upgradelimitTwo <= info.GetStep))
                {
                    canUpgrade = false;
                }
                else
                {
                    canUpgrade = true;
                }

                if (canUpgrade)
                {
                    GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.HeroRuneUpGrade);
                    break;
                }
                else
                {
                    GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.HeroRuneUpGrade);
                }

            }
            else
            {
                GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.HeroRuneUpGrade);
            }
        }

        // The allowed fighter count comes from the reincarnation config for the player's
        // reincarnation time and prof. For example, heronum 3 with 2 fighting adds the dot, and 3
        // fighting deletes it.
        int maxheroNumber = ConfigMng.Instance.GetReincarnationNumRef(GameCenter.reincarnationMng.GetTime, GameCenter.mainPlayerMng.MainPlayerInfo.Prof).heronum;
        if (GameCenter.newentourageMng.CurUsingNewEntourageInfoDic.Count < maxheroNumber)
        {
            GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.HeroFightNum); 
        }
        else
        {
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.HeroFightNum); 
        }

        // Deleted first and added back only by the first entourage with quality 6 or more, fewer
        // than 6 awaken stars, at least 6 stars, and enough of every needed item counted by ID.
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.HeroAwaken);
        foreach(NewEntourageInfo info in EntourageDic.Values)
        {           
            if (info.quility >= 6 && info.CurAwakenStarNum < 6 && info.CurStarNum >= 6)
            {
                EntourageAwakenRef _awakenRef = ConfigMng.Instance.GetEntourageAwakenRef(info.CurAwakenStarNum, info.Prof);
                bool showTip = true;
                for (int i = 0; i < _awakenRef.needItem.Count; i++)
                {
                    if (GameCenter.inventoryMng.GetNumberByID((int)_awakenRef.needItem[i].eid) < (ulong)_awakenRef.needItem[i].count)
                    {
                        showTip = false;
                        break;
                    }
                }
                if (showTip)
                {
                    GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.HeroAwaken);
                    break;
                }                 
            }
        }
    }


    /// <summary>
    /// Repeats the level-up test for the selected entry only. It returns false when the entry is
    /// inactive, cannot be had, or HeroRune is closed. The selection must not be null, and an empty
    /// item list returns true.
    /// </summary>
    public bool CurSelectInfoRedPoint()
    {
        bool canUp = true;
        if (CurSelectNewEntourageInfo.IsActive && CurSelectNewEntourageInfo.GetCanHave && GameCenter.mainPlayerMng.IsCanOpenFun(FunctionType.HeroRune))
        {
            HeroRuneOpenRef selfqualityLimit = ConfigMng.Instance.GetHeroRuneOpenRef(CurSelectNewEntourageInfo.quility);
            HeroRuneRef selfruneuplevConfig = ConfigMng.Instance.GetHeroRuneRef(CurSelectNewEntourageInfo.Prof);
            EquipmentRef selfruneuplevRef = ConfigMng.Instance.GetEquipmentRef(selfruneuplevConfig.propsid);
            HeroRuneUpGradeOneRef selfRuneUpGradeOne = ConfigMng.Instance.GetHeroRuneUpGradeOneRef(CurSelectNewEntourageInfo.GetLv);
            for (int i = 0; i < selfRuneUpGradeOne.itemList.Count; i++)
            {
                if ((selfRuneUpGradeOne.itemList[i].count > GameCenter.inventoryMng.GetNumberByType(selfRuneUpGradeOne.itemList[i].eid)) || selfqualityLimit.upgradelimitOne <= CurSelectNewEntourageInfo.GetLv)
                {
                    canUp = false;
                    break;
                }
                else
                {
                    canUp = true;
                }
            }
            return canUp;
        }
        return false;
    }
    /// <summary>
    /// 获得可召唤仙灵列表
    /// </summary>
    public List<NewEntourageInfo> GetEntourageAcquiredUnUsedist()
    {
        List<NewEntourageInfo> tmpList = new List<NewEntourageInfo>();

        foreach (NewEntourageInfo info in entourageDic.Values)
        {
            // Keeps active, unsettled entries that are neither flagged IsUsing nor in the fighting
            // dictionary. ContainsValue scans every value, so each check is a linear pass.
            if (!curUsingNewEntourageInfoDic.ContainsValue(info) && !info.IsUsing && info.IsActive && !info.IsSettled)
            {
                tmpList.Add(info);
            }
        }
        if (tmpList.Count > 0)
        {
            tmpList.Sort(new Comparison<NewEntourageInfo>(SortEntourageLev));
        }
        return tmpList;

    }
    /// <summary>
    /// Lists inheritance candidates: active, unused, unsettled, above level 1, and not of the
    /// selected entry's prof. The Prof check is evaluated last, so a selection is needed once any
    /// entry passes the earlier checks.
    /// </summary>
    public List<NewEntourageInfo> GetEntourageList()
    {
        List<NewEntourageInfo> tmpList = new List<NewEntourageInfo>();

        foreach (NewEntourageInfo info in entourageDic.Values)
        {
            if (!info.IsUsing && info.IsActive && !info.IsSettled && info.CurLevel > 1 && info.Prof != curSelectNewEntourageInfo.Prof)
            {
                tmpList.Add(info);
            }
        }
        if (tmpList.Count > 0)
        {
            tmpList.Sort(new Comparison<NewEntourageInfo>(SortEntourageLev));
        }
        return tmpList;

    }


    /// <summary>
    /// 仙灵升级后的排序规则
    /// </summary>
    protected int SortEntourageLev(NewEntourageInfo Info1, NewEntourageInfo Info2)
    {
        // Sorts by descending CurLevel, then descending quility, and returns 0 on a full tie.
        // List.Sort is not stable, so tied entries can come back in any order.
        if (Info1.CurLevel > Info2.CurLevel)
        {
            return -1;
        }
        else if (Info1.CurLevel < Info2.CurLevel)
        {
            return 1;
        }
        if (Info1.quility > Info2.quility)
        {
            return -1;
        }
        else if (Info1.quility < Info2.quility)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// 根据Config获得Info实例
    /// </summary>
    public NewEntourageInfo GetNewEntourageInfoById(int _id)
    {
        // Returns null both for an unknown id and for a value that is not a NewEntourageInfo.
        if (entourageDic.ContainsKey(_id))
        {
            return entourageDic[_id] as NewEntourageInfo;
        }
        return null;
    }

    /// <summary>
    /// Set by OpenInheritWnd before the inherit window is generated, so the window can read it when
    /// it opens.
    /// </summary>
    public NewEntourageInfo inheritEntourage;          //仙灵继承 被继承者
    public bool IsOnClick = false;
    /// <summary>
    /// Filled only by S2C_EntrouageAttributeInfo and cleared by it and by UnRegist. Its being
    /// non-empty is what lets the awaken result be applied.
    /// </summary>
    public Dictionary<ActorPropertyTag, int> CurEntouragePropertyValueDic = new Dictionary<ActorPropertyTag, int>();

    /// <summary>
    /// The field is assigned before GenGUI so that it is already set when the window is created.
    /// </summary>
    public void OpenInheritWnd(NewEntourageInfo _info)
    {
        inheritEntourage = _info;
        GameCenter.uIMng.GenGUI(GUIType.HEROINHERIT, true, SubGUIType.NONE, GUIType.NONE);

    }

    /// <summary>
    /// 得到仙灵碎片
    /// </summary>
    public List<NewEntourageInfo> GetEntouragePices()
    {
        // Keeps entries holding at least one soul piece, highest quality first. An empty result is
        // returned as an empty list.
        List<NewEntourageInfo> tmpList = new List<NewEntourageInfo>();
        foreach (NewEntourageInfo info in entourageDic.Values)
        {
            if (info.CurSoulNum > 0)
            {
                tmpList.Add(info);
            }
        }
        tmpList.Sort(new Comparison<NewEntourageInfo>(SortEntourageByQuality));
        return tmpList;
    }
    /// <summary>
    /// 排序 仙灵碎片
    /// </summary>
    protected int SortEntourageByQuality(NewEntourageInfo Info1, NewEntourageInfo Info2)
    {
        // Orders by quality only, highest first; equal quality returns 0.
        if (Info1.quility > Info2.quility)
        {
            return -1;
        }
        else if (Info1.quility < Info2.quility)
        {
            return 1;
        }
        return 0;
    }

    #endregion
}
