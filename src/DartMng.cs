/*
 * Tracks the escort ("dart") activity for the main player's camp: it loads escort and truck tables
 * from config, keeps activity state in sync with server messages, and steers the player toward the
 * escort's reported position. CreateNew either builds a manager or re-initialises the one already
 * held by GameCenter. Init registers the three message handlers, fills the local dictionaries,
 * then requests the activity list. The handlers then update the shared dictionaries and fire
 * CurTruckCountEvent so listeners can refresh. The remaining members answer UI questions such as
 * progress text, remaining counts and time to the next opening.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using st.net.NetBase;
public class DartMng {
	/// <summary>
	/// Holds at most one Protect and one Robber entry. Both come from the single type-1 config
	/// record that matches the player's camp.
	/// </summary>
	private Dictionary<DartInfo.Type,DartInfo> dartDic = new Dictionary<DartInfo.Type, DartInfo>();
	/// <summary>
	/// Keyed by consecutive indexes 0,1,2… in table enumeration order. Index 0 is the default truck
	/// used by CurTruckinfo and CurDartTaskID.
	/// </summary>
	private Dictionary<int,TruckInfo> truckInfoDic = new Dictionary<int, TruckInfo>();
	/// <summary>
	/// Only the Private key is used. Its list gathers every type-2 record from all camps, and
	/// GetCurDartInfo filters it by camp and NPC.
	/// </summary>
	private Dictionary<DartInfo.Type,List<DartInfo>> privateDic = new Dictionary<DartInfo.Type,List<DartInfo>>();
	/// <summary>
	/// Every valid config record by id. Entries for the other camps are kept here, so server ids
	/// from any camp can be looked up.
	/// </summary>
	private Dictionary<int,DartRef> allDartDic = new Dictionary<int, DartRef>();
    protected Vector3 dartpostion;
    protected Vector3 dartPostionContainerY;
    /// <summary>
    /// Set while the far-away prompt from S2C_GetDartPosition is pending. It blocks further prompts
    /// until SetIsJugeing or Init clears it.
    /// </summary>
    protected bool isJugeing = false;
    protected bool isClickYes = false;
    protected float lastTickTime;
    protected float tickTime = 1f;   
    protected int curDartTaskID = 0;
    public int curTruckinfoID = 0;
    public Action CurTruckCountEvent;
    protected int curTruckCount = 0;
    protected int curSelfTruckCount = 0;
    protected bool isAlongDart = false;
    protected bool isAlreadyedTip = false;
    /// <summary>
    /// When a manager already exists, the same instance is reused. UnRegist runs first, so handlers
    /// are not registered twice and the dictionaries are refilled from scratch rather than hitting
    /// duplicate-key errors in Add.
    /// </summary>
    public static DartMng CreateNew(MainPlayerMng _mng){
        if (GameCenter.dartMng == null){
            DartMng mng_ = new DartMng();
            mng_.Init(_mng);
            return mng_;
        }else{
            GameCenter.dartMng.UnRegist();
            GameCenter.dartMng.Init(_mng);
            return GameCenter.dartMng ;
        }
	}
	
	private void Init(MainPlayerMng _mng){
        MsgHander.Regist(53589, S2C_GetDartData);
        MsgHander.Regist(53590, S2C_GetDartPosition);
		MsgHander.Regist(53591, S2C_GetDartCount);
        this.isJugeing = false;
		InitLocalData(_mng);
		InitLocalTruckData(_mng);
		// Sent last, so the reply finds dartDic and allDartDic already filled.
		C2S_GetDart();		
	}

	/// <summary>
	/// Clears the per-camp dictionaries, which the next Init rebuilds. allDartDic is left as is,
	/// and the ContainsKey check in InitLocalData stops it from gaining duplicates.
	/// </summary>
	private void UnRegist(){
		this.dartDic.Clear();
		this.truckInfoDic.Clear();
		this.privateDic.Clear();
        MsgHander.UnRegist(53589, S2C_GetDartData);
        MsgHander.UnRegist(53590, S2C_GetDartPosition);
        MsgHander.UnRegist(53591, S2C_GetDartCount);

        this.isAlreadyedTip = false;
	}

	protected void InitLocalData(MainPlayerMng _mng){
		FDictionary darkDic = ConfigMng.Instance.GetDartRefTable();
        int camp_ = _mng.MainPlayerInfo.Camp;
        if (darkDic != null) {
            foreach (object value_ in darkDic.Values) {
                DartRef each_ = value_ as DartRef;
                if (each_ != null) {
                    DartInfo info_ = new DartInfo(each_.id, DartInfo.Type.Protect, DartInfo.State.ProAndRob);
                    // Records with id 0 or camp 0 are skipped entirely, so they reach none of the
                    // dictionaries.
                    if (each_.id == 0 || each_.camp == 0) {
                        continue;
                    }
                    if (each_.camp == camp_) {
                        if (each_.type == 1) {
                            // Dictionary.Add throws on a repeated key. A second type-1 record for
                            // the same camp would therefore abort loading.
                            this.dartDic.Add(DartInfo.Type.Protect, info_);
                            this.dartDic.Add(DartInfo.Type.Robber, new DartInfo(each_.id, DartInfo.Type.Robber, DartInfo.State.ProAndRob));
                        }
                    }
                    // The type-2 check does not depend on camp, so private escorts of every camp
                    // end up in the list.
                    if (each_.type == 2) {
                        if (!privateDic.ContainsKey(DartInfo.Type.Private)) {
                            privateDic[DartInfo.Type.Private] = new List<DartInfo>();
                        }
                        privateDic[DartInfo.Type.Private].Add(info_);
                    }
                    if (!allDartDic.ContainsKey(each_.id)) {
                        allDartDic.Add(each_.id, each_);
                    }
                }
            }
        }
	}

	protected void InitLocalTruckData(MainPlayerMng _mng){
		FDictionary darkDic = ConfigMng.Instance.GetTruckRefTable();
		int camp_ = _mng.MainPlayerInfo.Camp;
		if(darkDic != null){
			int count_ = 0;
			foreach(System.Object value_ in darkDic.Values){
				TruckRef each_ = value_ as TruckRef;
				if(each_ != null){
					TruckInfo info_ = new TruckInfo(each_.id);
					// Trucks from other camps are ignored, and count_ only advances on a match.
					// Example: with camp-matching trucks third and fifth in the table, they become
					// keys 0 and 1.
					if(each_.camp == camp_){
						this.truckInfoDic.Add(count_,info_);
						count_ ++;
					}
				}
			}
		}
	}

	protected void S2C_GetDartData(Pt _pt){
        pt_abddart_activity_d155 curDartData_ = _pt as pt_abddart_activity_d155;
        for (int i = 0; i < curDartData_.abddart_activity_list.Count; i++) {
            int id_ = (int)curDartData_.abddart_activity_list[i].activity_id;
            int state_ = (int)curDartData_.abddart_activity_list[i].activity_state;
            int time_ = (int)curDartData_.abddart_activity_list[i].activity_time;
            // Requires dartDic to hold a Protect entry, and allDartDic below to hold id_. A
            // missing key throws KeyNotFoundException.
            if (dartDic[DartInfo.Type.Protect].curDartRef.id == id_) {
                // Protect and Robber share one activity state, but only the Protect entry receives
                // the time progress.
                dartDic[DartInfo.Type.Protect].SetState(state_);
                dartDic[DartInfo.Type.Robber].SetState(state_);
                dartDic[DartInfo.Type.Protect].UpdataeProcess(time_);
            }
            if (allDartDic[id_].type == 2) {

                // Only the private escort tied to the NPC currently targeted for the player's camp
                // is updated. Entries for other private escorts in the message are ignored.
                DartInfo dartInfo_ = GetCurDartInfo(DartInfo.Type.Private);
                if (dartInfo_ != null && dartInfo_.curDartRef.id == allDartDic[id_].id) {
                    DartInfo privateDartInfo_ = privateDic[DartInfo.Type.Private].Find((temp) => {
                        return temp.curDartRef.id == dartInfo_.curDartRef.id;
                    });
                    if (privateDartInfo_ != null) {
                        privateDartInfo_.UpdataeProcess(time_);
                    }
                }
            }           
        }

        // Fired once after the whole list is processed, not once per entry.
        if (CurTruckCountEvent != null) {
            CurTruckCountEvent();
        }
        
        
	}

	/// <summary>
	/// Despite its name, it only clears the flag so the next far-away position report can prompt
	/// again.
	/// </summary>
	public void SetIsJugeing(){
		this.isJugeing = false;
	}

	protected void S2C_GetDartPosition(Pt _pt){
		pt_dart_pos_d156 pos_ = _pt as pt_dart_pos_d156;
		// Height is flattened to 0 for the distance test. The full position is kept separately as
		// the walking target.
		this.dartpostion = new Vector3(pos_.pos_x,0.0f,pos_.pos_z);
		this.dartPostionContainerY = new Vector3(pos_.pos_x,pos_.pos_y,pos_.pos_z);
		int row_ = GameCenter.curMainPlayer.curSector.r;
        int col_ = GameCenter.curMainPlayer.curSector.c;
		// The sector column maps to x and the row maps to z, matching the escort's x/z plane.
		Vector3 mainPlayer_ = new Vector3 (col_, 0f, row_);
        Vector3 distance_ = mainPlayer_ - this.dartpostion;
        // Squared distances avoid a square root, so 25 and 196 mean 5 and 14 units. Example:
        // sector (c=10, r=10) and escort (13, _, 14) give (-3, 0, -4), so sqrMagnitude is exactly
        // 25 and neither branch runs.
        if (distance_.sqrMagnitude >  25 && distance_.sqrMagnitude < 196) {
            // Between 5 and 14 units, the player re-paths only while in the follow-escort FSM
            // state.
            if (GameCenter.curMainPlayer.CurFSMState == MainPlayer.EventType.ALONGDARK)
            {
                PlayerMoveTo();
            }
		}else if(distance_.sqrMagnitude >= 196 && !GameCenter.curMainPlayer.IsMoving  && !this.isJugeing){
            this.isJugeing = true;
            GameCenter.messageMng.AddClientMsg(200, (objs) => {

                GameCenter.curMainPlayer.GoAlongDartDelay(dartPostionContainerY);
            });
		}

	}
    /// <summary>
    /// Builds a path from the player's current transform to the escort position including height.
    /// The move call is then issued with the resulting waypoints.
    /// </summary>
    protected void PlayerMoveTo() {
        Vector3[] vectors_ = GameStageUtility.StartPath(GameCenter.curMainPlayer.transform.position, dartPostionContainerY, 24f);
        GameCenter.curMainPlayer.MoveTo(vectors_, 0f, false);
     }

    public void S2C_GetDartCount(Pt _pt){
	}
    #region net work
    public void C2S_GetDart(){
        
        NetMsgMng.SendMsg(new pt_action_d002() {
            action = 1216
        });
	}

    public void C2S_GetDartCount() {
        NetMsgMng.SendMsg(new pt_action_d002() {
            action = 1225
        });
    }

	public void C2S_FinishDart(){
	}

	/// <summary>
	/// Throttles position requests to one per tickTime (1 s) of game time. Example: calls at 3.0,
	/// 3.4 and 4.1 send at 3.0 and 4.1 only.
	/// </summary>
	public void AskDartPosition() {      
        if (Time.time - this.lastTickTime >= this.tickTime){
            this.lastTickTime = Time.time;
            this.C2S_AskDartPosition();
        }
	}

	public void C2S_AskDartPosition() {
        NetMsgMng.SendMsg(new pt_action_d002() {
            action = 1224
        });
	}
	protected void Tip(){
		this.C2S_AskDartPosition ();
	}
	#endregion

	public string DartProcessByType(DartInfo.Type _type){
		return string.Empty;
	}

	/// <summary>
	/// Non-private types use a direct lookup that throws if the type was never loaded. Private
	/// entries are resolved from the player's current NPC target. Null comes back when there is no
	/// player, the target is not an NPC, or no entry matches both the camp and that NPC's id.
	/// </summary>
	public DartInfo GetCurDartInfo(DartInfo.Type _type){
        if (_type != DartInfo.Type.Private) {
            return this.dartDic[_type];
        }else{
            NPC npcPlayer_ = null;
            if (GameCenter.curMainPlayer != null) {
                npcPlayer_ = GameCenter.curMainPlayer.CurTarget as NPC;
                if (npcPlayer_ == null) {
                    return null;
                }
                int npcID_ = (int)npcPlayer_.id;
                int camp_ = GameCenter.mainPlayerMng.MainPlayerInfo.Camp;
                for (int i = 0; i < privateDic[_type].Count; i++) {
                    if (camp_ == privateDic[_type][i].CurCamp && privateDic[_type][i].curDartRef.npcId == npcID_) {
                        return privateDic[_type][i];
                    }
                }
            }
        }
        return null;
	}

    /// <summary>
    /// True only when a dart task exists and is in the Process state.
    /// </summary>
    public bool IsDuringDart() {
        bool result = false;
        if (GameCenter.taskMng.GetDartTaskInfo() != null) {
            result = GameCenter.taskMng.GetDartTaskInfo().TaskState == TaskStateType.Process;
        }
		return result;
	}

    public void JugeGiveUpDart() {
        if (this.IsDuringDart()) {
       
        }
	}

    public void SetDarkTaskID(int _taskID,int _id) {
        this.curDartTaskID = _taskID;
        this.curTruckinfoID = _id;
    }
	public void JugePlayerIsBeyondDark(){
	}

    /// <summary>
    /// Returns true while a dart is running, telling the caller not to proceed now. A prompt is
    /// shown instead. Confirming it gives up the current dart task and then runs _callBack, while
    /// cancelling does nothing. The return happens before the player answers.
    /// </summary>
    public bool JugeActionIsLegal(Action _callBack) {
        bool isDuringDart_ = this.IsDuringDart();

        if (isDuringDart_) {
           	GameCenter.messageMng.AddClientMsg (208, (objs) => {
				
				GameCenter.taskMng.C2S_ReqGiveUpTask (CurTruckinfo.CurTaskInfo.ID, CurTruckinfo.CurTaskInfo.Step);
		            _callBack.Invoke();
			}, (objs) => {
			    return;
			});
        }
        return isDuringDart_;
	}

	public void GiveUpCurDartInfoRightNow(){
		

		bool isDuringDart_ = this.IsDuringDart();
		
		if(isDuringDart_){
			GameCenter.taskMng.C2S_ReqGiveUpTask(CurTruckinfo.CurTaskInfo.ID,CurTruckinfo.CurTaskInfo.Step);
		}

	}

	/// <summary>
	/// Uses the first record in allDartDic matching both the NPC and the player's camp. Type 1
	/// reports the shared Protect count, and type 2 reports that private entry's count. Everything
	/// else, including no match, yields 0.
	/// </summary>
	public int SearchDartInfoByNpcID(int _taskID,int _npcID){
		DartRef curRef = null;
		int camp_ = GameCenter.curMainPlayer.Camp;
		foreach (DartRef each in allDartDic.Values) {
			if(each.npcId == _npcID && each.camp == camp_){
				curRef = each;
				break;
			}
		}
		if(curRef == null){
			return 0;
		}

		if(curRef.type == 1){
			return this.dartDic[DartInfo.Type.Protect].RemainCount;
		}else if(curRef.type == 2){
            DartInfo privateDartInfo_ = privateDic[DartInfo.Type.Private].Find((temp) => {
                return temp.curDartRef.id == curRef.id;
            });
            if (privateDartInfo_ != null) {
                return privateDartInfo_.RemainCount;
            }
            return 0;

        }
        return 0;
    }

	/// <summary>
	/// Returns the npcId of the first truck whose taskid matches, or 0 when none does.
	/// </summary>
	public int SearchDartRefByTaksID(int _taskID){
		int npcId_ = 0;
		FDictionary dict_ = ConfigMng.Instance.GetTruckRefTable ();
		foreach (object ob_ in dict_.Values) {
			TruckRef baseRef_ = ob_ as TruckRef;
			if(baseRef_ != null && baseRef_.taskid == _taskID){
				npcId_= baseRef_.npcId;
				break;
			}
		}
		return npcId_;
	}

	/// <summary>
	/// Falls back to the task of truck index 0 when no dart task exists. That index must have been
	/// filled by InitLocalTruckData.
	/// </summary>
	public int CurDartTaskID{
        get {
            if (GameCenter.taskMng.GetDartTaskInfo() == null)
            {
                return truckInfoDic[0].curRef.taskid;
            }
            else
            {
                return GameCenter.taskMng.GetDartTaskInfo().ID;
            }
        }
	}
	/// <summary>
	/// Allocates a new Robber-typed TruckInfo on every read. An unset id (0) falls back to truck
	/// index 0.
	/// </summary>
	public TruckInfo CurTruckinfo{
        get {
            if (curTruckinfoID == 0) {
                int id_ = truckInfoDic[0].curRef.id;
                return new TruckInfo(DartInfo.Type.Robber, id_);
            }
            return new TruckInfo(DartInfo.Type.Robber,curTruckinfoID);
        }
	}

    /// <summary>
    /// The setters raise CurTruckCountEvent on every assignment, even when the value is unchanged.
    /// </summary>
    public int CurTruckCount {
        get { return this.curTruckCount; }
        protected set {
            this.curTruckCount = value;
            if (CurTruckCountEvent != null) {
                this.CurTruckCountEvent();
            }
        }
    }

    public int CurSelfTruckCount {
        get { return this.curSelfTruckCount; }
        protected set {
            this.curSelfTruckCount = value;
            if (CurTruckCountEvent != null) {
                this.CurTruckCountEvent();
            }
        }
    }

    public bool IsAlongDart {
        get {
            return this.isAlongDart;
        }
    }

    public void SetIsAlongDart(bool _flag) {
        this.isAlongDart = _flag;
    }

    /// <summary>
    /// Formats as "left/max". Example: LeftTimes 2 and maxTimes 3 give "2/3". The result is empty
    /// without a Protect entry.
    /// </summary>
    public string ProcessCampDart {
        get {
            string getProcess_ = string.Empty;
            if (this.dartDic.ContainsKey(DartInfo.Type.Protect)) {
                getProcess_ = this.dartDic[DartInfo.Type.Protect].LeftTimes + "/" + this.dartDic[DartInfo.Type.Protect].maxTimes;
            }
            return getProcess_;

        }
    }

    /// <summary>
    /// Takes the smaller of the spans to the two opening times and truncates it toward zero.
    /// Example: 90.7 s and 3600 s give 90. A past opening yields a negative span, which is smaller
    /// and so is returned. The result is -1 without a Protect entry.
    /// </summary>
    public int RemainSeconds {
        get {
            DartInfo dartInfo_ = null;
            if (this.dartDic.ContainsKey(DartInfo.Type.Protect)) {
                dartInfo_ = this.dartDic[DartInfo.Type.Protect];
            }
            if (dartInfo_ != null) {
                TimeSpan time1_ = dartInfo_.OpenTime - dartInfo_.CurTime;
                TimeSpan time2_ = dartInfo_.TwoOpentime - dartInfo_.CurTime;
                TimeSpan time_ = time1_ > time2_ ? time2_ : time1_;
                double second_ = time_.TotalSeconds;
                return (int)second_;
            }
            return -1;
        }
    }

    public DartInfo ProtectDartInfo {
        get {
            DartInfo dartInfo_ = null;
            if (this.dartDic.ContainsKey(DartInfo.Type.Protect)) {
                dartInfo_ = this.dartDic[DartInfo.Type.Protect];
            }
            return dartInfo_;
        }
    }

    /// <summary>
    /// Defaults to true when no Protect entry is loaded, so callers are not blocked by missing
    /// config.
    /// </summary>
    public bool IsHaveEnuoughTime {
        get {
            if (this.ProtectDartInfo != null) {
                return this.ProtectDartInfo.RemainCount > 0;
            }
            return true;
        }
    }
    public bool IsAlreadyedTip {
        get { return isAlreadyedTip; }
        set { isAlreadyedTip = value; }
    }

    /// <summary>
    /// Defaults to false when no Protect entry is loaded.
    /// </summary>
    public bool IsInDartTime {
        get {
            DartInfo dartInfo_ = null;
            if (this.dartDic.ContainsKey(DartInfo.Type.Protect)) {
                dartInfo_ = this.dartDic[DartInfo.Type.Protect];
            }
            if (dartInfo_ != null) {
                return dartInfo_.IsInTime;
            }
            return false;
        }
    }

    public bool  LvIsEnough {
        // Example: level 47 gives false, and 48 or higher gives true.
        get { return GameCenter.mainPlayerMng.MainPlayerInfo.Level >= 48; }
    }
}
