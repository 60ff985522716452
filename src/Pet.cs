/*
 * Runs a pet that follows its owner and picks up the owner's drop items. CreateDummy builds a
 * placeholder object, registers it with the stage and places it beside the owner. StartAsyncCreate
 * then downloads the model, attaches it under the pet and calls Init, which starts the state
 * machine. Each Update runs the normal, aiFight or holdOn state first and then ticks commandMng,
 * which carries out the queued moves. Owner-owned drops are queued by id in waitToPickUpList, and
 * OnDestroy either cancels the pending download or unloads the model asset.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using fsm;
using System.Linq;
using System;
using Event = fsm.Event;

public class Pet : SmartActor
{
	/// <summary>
	/// These values serve both as the int events passed to stateMachine.Send and as the values
	/// stored in curFSMState and lastFSMState.
	/// </summary>
	public enum EventType : int
	{
		NORMAL							= 1001,//普通状态
		AI_FIGHT_CTRL					= 1002,//战斗捡物品状态
		HOLD_ON							= 1003,//保持怪物不动
	}
	
	[System.NonSerialized]
	public CommandMng commandMng;
	/// <summary>
	/// Because the getter casts with as, it returns null when the base holds an actor info that is
	/// not a PetInfo.
	/// </summary>
	public new PetInfo actorInfo
	{
		get{return base.actorInfo as PetInfo;}
		set{base.actorInfo = value;}
	}
	protected PlayerBase owner;
	/// <summary>
	/// Owner is resolved lazily from OwnerInstanceID and cached. A null lookup is not cached, so
	/// the next access searches again.
	/// </summary>
	protected PlayerBase Owner
	{
		get
		{
			if (owner == null )
			{
				if(actorInfo.OwnerInstanceID == GameCenter.curMainPlayer.id)
				{
					owner = GameCenter.curMainPlayer;
				}
				else
				{
					owner =  GameStageUtility.GetOtherPlayer(GameCenter.curGameStage, actorInfo.OwnerInstanceID);
				}
			}
			return owner;
		}
	}
	/// <summary>
	/// actorInfo is assigned before Owner, speed and InitPos read it. moveFSM is added before
	/// RegistMoveEvent and InitPos, and the pet becomes curMainPet only when its owner is the main
	/// player.
	/// </summary>
	public static Pet CreateDummy(PetInfo _info)
	{
		GameObject newObj = null;
		if (GameCenter.instance.dummyMobPrefab != null)
		{
			newObj = GameObject.Instantiate(GameCenter.instance.dummyMobPrefab) as GameObject;
			newObj.name = "Dummy Pet [" + _info.ServerInstanceID + "]";
		}
		else
		{
			newObj = new GameObject("Dummy Pet[" + _info.ServerInstanceID + "]");
		}
		newObj.tag = "Monster";
		
		newObj.SetMaskLayer(LayerMask.NameToLayer("Pet"));
		
		Pet dummyMC = newObj.AddComponent<Pet>();
		dummyMC.actorInfo = _info;
		if(dummyMC.Owner == GameCenter.curMainPlayer)
		{
			GameCenter.curMainPet = dummyMC;
		}

		dummyMC.isDummy_ = true;
		dummyMC.typeID = ObjectType.Pet;
		dummyMC.moveFSM = newObj.AddComponent<ActorMoveFSM>();
		dummyMC.curMoveSpeed = dummyMC.actorInfo.BaseMoveSpeed * 1.0f;
		dummyMC.CurRealSpeed = dummyMC.curMoveSpeed;
		dummyMC.RegistMoveEvent(true);
		
		dummyMC.InitPos();
		
		GameCenter.curGameStage.AddObject(dummyMC);
		
		return dummyMC;
	}
	
	/// <summary>
	/// inited_ stays false until Init finishes after a successful download.
	/// </summary>
	public void StartAsyncCreate(Action<Pet> _callback = null)
	{
		inited_ = false;
		StartCoroutine(CreateAsync(_callback));
	} 
	
	IEnumerator CreateAsync(Action<Pet> _callback = null)
	{
		// Only a dummy downloads. After Create succeeds isDummy_ is false, so a second call exits
		// at once.
		if(!isDummy_)
		{
			yield break;
		}
		isDownloading_ = true;
		Pet mpc = null;
		// On failure isDownloading_ is cleared and _callback is still called, while the pet stays
		// a dummy.
		pendingDownload = Create(this.actorInfo, (Pet _mpc, EResult _result) => {
			if(_result !=  EResult.Success)
			{
				isDownloading_ = false;
				if(_callback != null)
				{
					_callback(this);
				}
				return;
			}
			
			// Create hands back this same pet, so mpc and this are one object.
			mpc = _mpc;
			mpc.Show(true);
			pendingDownload = null;
			isDownloading_ = false;
			if(!actorInfo.IsAlive)
			{
				mpc.Dead(false);
			}
			if(_callback != null)
			{
				_callback(this);
			}
		});
	}
	
	/// <summary>
	/// Loads the model named by CurUsePetRefData.bone. On success the model is parented with zero
	/// local position and rotation, animation and renderer controllers go on the model, and FXCtrl
	/// goes on the root. On failure the callback receives null and the failing result.
	/// </summary>
	protected AssetMng.DownloadID Create(PetInfo _data, Action<Pet, EResult> _callback)
	{
		
		return exResources.GetPet(_data.CurUsePetRefData.bone, (GameObject _asset, EResult _result) => {
			if(_result != EResult.Success)
			{
				_callback(null, _result);
				return;
			}
			gameObject.name = "Pet[" + actorInfo.ServerInstanceID + "]";
			GameObject renderInstance = GameObject.Instantiate(_asset) as GameObject;
			animationRoot = renderInstance.transform;
			renderInstance.name = _asset.name;
			renderInstance.transform.parent = transform;
			renderInstance.transform.localEulerAngles = Vector3.zero;
			renderInstance.transform.localPosition = Vector3.zero;

			renderInstance.AddComponent<SmartActorAnimFSM>();
			renderInstance.AddComponent<SmartActorRendererCtrl>();
			renderInstance.SetActive(false);
			renderInstance.SetActive(true);
			
			gameObject.AddComponent<FXCtrl>();
			// isDummy_ is cleared only after Init, and from then on OnDestroy takes the unload
			// path instead of cancelling the download.
			Init();
			isDummy_ = false;
			_callback(this, _result);
		});
	}
	
	/// <summary>
	/// Animation setup runs only if adh exists. The pet turns to face 180 degrees, the state
	/// machine starts, and inited_ is set last.
	/// </summary>
	protected override void Init()
	{
		base.Init();
		
		rendererCtrl.ResetOriginalLayer(LayerMask.NameToLayer("Pet"));
		rendererCtrl.ResetLayer();
		rendererCtrl.Init(actorInfo, fxCtrl);
		if(headTextCtrl == null)
		{
			headTextCtrl = gameObject.AddComponent<HeadTextCtrl>();
		}
		if(!actorInfo.IsAlive)
		{
			Dead(false);
		}
		
		fxCtrl.DoShadowEffect(true);
		
		if(adh != null)
		{
			InitAnimation();
		}
		
		if(moveFSM != null)
		{
			moveFSM.FaceTo(180f);
		}
		stateMachine.Start();
		
		inited_ = true;
	}
	
	/// <summary>
	/// Idle and move use the fixed names idle2 and move2, and random idles come from fun_action,
	/// capped by idle_times. Combat mode is on whenever the current stage is not a CityStage.
	/// </summary>
	protected override void InitAnimation()
	{
		adh.SetupIdleAndMoveAnimationName("idle2", "move2");
		adh.SetupCombatAnimationName("idle2", null, false);
		adh.SetRandIdleAnimationName(actorInfo.PetRefData.fun_action, null, false);
		adh.randomLimit = actorInfo.PetRefData.idle_times;
		adh.SetMoveSpeed(1.0f);
		adh.fxCtrlRef = fxCtrl;
		adh.moveFSMRef = moveFSM;
		CityStage cs = GameCenter.curGameStage as CityStage;
		adh.SetInCombat(cs == null );
		adh.StartStateMachine();
	}
	
	/// <summary>
	/// commandMng is created here, and Update calls Tick on it every frame.
	/// </summary>
	protected new void Awake()
	{
		base.Awake();
		
		typeID = ObjectType.Pet;
		commandMng = new CommandMng(this);
	}
	
	/// <summary>
	/// The state runs before Tick, so a move pushed by a state update is ticked in that same frame.
	/// </summary>
	protected void Update()
	{
		stateMachine.Update();
		commandMng.Tick();
	}
	
	protected override void Regist()
	{
		base.Regist();
	}
	
	public override void UnRegist()
	{
		base.UnRegist();
	}
	
	/// <summary>
	/// When the pet is no longer a dummy, the bone asset is unloaded only if neither the
	/// current-use pet nor any entry in PetInfoDictionary has the same Prof. For example, if this
	/// pet's Prof is 5, the current-use pet's Prof is 3 and the dictionary has no Prof 5, the asset
	/// is unloaded.
	/// </summary>
	void OnDestroy()
	{
		base.OnDestroy();
		if (isDummy_)
		{
			AssetMng.instance.CancelDownload(pendingDownload);
		}
		else
		{
			FDictionary petDic = GameCenter.sceneMng.PetInfoDictionary;
			bool isNeedDestroy = false;
			if(GameCenter.petMng.CurUsePetInfo != null &&actorInfo.Prof == GameCenter.petMng.CurUsePetInfo.Prof)
			{
				isNeedDestroy = true;
			}
			
			if(!isNeedDestroy)
			{
				foreach(PetInfo pi in petDic.Values)
				{
					if(pi.Prof == actorInfo.Prof)
					{
						isNeedDestroy = true;
						break;
					}
				}
			}
			
			if(!isNeedDestroy)
			{
				AssetMng.instance.UnloadUrl(AssetMng.GetPathWithExtension(actorInfo.PetRefData.bone, AssetPathType.PersistentDataPath));
			}
		}
		
		// The controller components are destroyed and their fields nulled on both paths.
		Destroy(rendererCtrl);
		rendererCtrl = null;
		Destroy(adh);
		adh = null;
		Destroy(headTextCtrl);
		headTextCtrl = null;
		Destroy(fxCtrl);
		fxCtrl = null;
	}
	
	/// <summary>
	/// EnterNormalState and EnterHoldOnState set this value, while entering aiFight leaves it
	/// unchanged.
	/// </summary>
	protected EventType curFSMState = EventType.NORMAL;
	public EventType CurFSMState
	{
		get{return curFSMState;}
	}

	protected State taksPathFind;
	protected State aiFight;
	protected State holdOn;
	protected State normalPathFind;

	/// <summary>
	/// Each of the three states has an event transition to each of the other two. An event naming
	/// the current state has no transition from that state. The machine starts in normal.
	/// </summary>
	protected override void InitStateMachine()
	{
		normal = new State("normal", stateMachine);
		normal.onEnter += EnterNormalState;
		normal.onExit += ExitNormalState;
		normal.onAction += UpdateNormalState;
		
		aiFight = new State("aiFight", stateMachine);
		aiFight.onEnter += EnterAiFightState;
		aiFight.onExit += ExitAiFightState;
		aiFight.onAction += UpdateAiFightState;
		
		
		
		holdOn = new State("holdOn", stateMachine);
		holdOn.onEnter += EnterHoldOnState;
		holdOn.onExit += ExitHoldOnState;
		holdOn.onAction += UpdateHoldOnState;
		
		normal.Add<EventTransition>((State)aiFight, (int)EventType.AI_FIGHT_CTRL);
		normal.Add<EventTransition>((State)holdOn, (int)EventType.HOLD_ON);
		
		aiFight.Add<EventTransition>((State)normal, (int)EventType.NORMAL);
		aiFight.Add<EventTransition>((State)holdOn, (int)EventType.HOLD_ON);
		
		holdOn.Add<EventTransition>((State)aiFight, (int)EventType.AI_FIGHT_CTRL);
		holdOn.Add<EventTransition>((State)normal, (int)EventType.NORMAL);
		
		stateMachine.initState = normal;
	}
	
	/// <summary>
	/// Each exit handler writes the state being left here.
	/// </summary>
	protected EventType lastFSMState = EventType.NORMAL;
	
	protected virtual void EnterNormalState(State _from, State _to, Event _event)
	{
		curFSMState = EventType.NORMAL;
	}
	
	protected virtual void ExitNormalState(State _from, State _to, Event _event)
	{
		lastFSMState = EventType.NORMAL;
	}
	
	/// <summary>
	/// Distances are compared squared. For example, with follow_range 3 the limit is 9, so an owner
	/// 4 away (16) triggers a move to a spot beside the owner, but only when no command is queued.
	/// </summary>
	protected virtual void UpdateNormalState(State _curState)
	{
		//静默状态
		if(Owner == null)
		{
			return;
		}
		
		//有物品掉落
		if(waitToPickUpList.Count > 0)
		{
			stateMachine.Send((int)EventType.AI_FIGHT_CTRL);
			return;
		}
		
		float sqrTargetDistance = (Owner.transform.position - transform.position).sqrMagnitude;
		if(sqrTargetDistance > actorInfo.PetRefData.follow_range * actorInfo.PetRefData.follow_range)
		{
			if(!commandMng.HasCommand())
			{
				Command_MoveTo newCmd = new Command_MoveTo();
				newCmd.destPos = GetRandomPos();
				commandMng.PushCommand(newCmd);
			}
			return;
		}
	}
	
	protected virtual void EnterAiFightState(State _from, State _to, Event _event)
	{
		
	}
	
	protected virtual void ExitAiFightState(State _from, State _to, Event _event)
	{
		curTargetItem = null;
		lastFSMState = EventType.AI_FIGHT_CTRL;
	}
	
	/// <summary>
	/// A pop returns null when the list is empty or the id has no item on the stage, and the pet
	/// then goes back to normal. If ids remain, normal sends AI_FIGHT_CTRL again on its next
	/// update. When a target exists, the pet returns to normal once the command queue is empty, and
	/// ExitAiFightState clears the target.
	/// </summary>
	protected virtual void UpdateAiFightState(State _curState)
	{
		if(Owner == null)
		{
			return;
		}
		
		if(curTargetItem == null)
		{
			curTargetItem = PopWaitPickUpItem();
			if(curTargetItem == null)
			{
				stateMachine.Send((int)EventType.NORMAL);
				return;
			}

			if(curTargetItem != null && !commandMng.HasCommand())
			{
				Command_MoveTo newCmd = new Command_MoveTo();
				newCmd.destPos = curTargetItem.transform.position;
				commandMng.PushCommand(newCmd);
			}

		}
		else
		{
			if(!commandMng.HasCommand())
			{
				stateMachine.Send((int)EventType.NORMAL);
			}
		}
	}
	
	/// <summary>
	/// Clearing the pick-up queue and cancelling commands stops normal from switching straight back
	/// to aiFight. Movement stays locked until ExitHoldOnState unlocks it.
	/// </summary>
	protected virtual void EnterHoldOnState(State _from, State _to, Event _event)
	{
		curFSMState = EventType.HOLD_ON;
		waitToPickUpList.Clear();
		commandMng.CancelCommands();
		StopMovingTo();
		
		if(moveFSM != null)
		{
			moveFSM.LockMoving();
		}
	}
	
	protected virtual void ExitHoldOnState(State _from, State _to, Event _event)
	{
		if(moveFSM != null)
		{
			moveFSM.UnLockMoving();
		}
		lastFSMState = EventType.HOLD_ON;
	}
	
	protected virtual void UpdateHoldOnState(State _curState)
	{
		
	}
	
	
	/// <summary>
	/// The chosen spot is cut to whole numbers when passed, and the current y rotation is kept.
	/// </summary>
	public void InitPos()
	{
		Vector3 initPos = GetRandomPos();
		GameCenter.curGameStage.PlaceGameObjectFromServer(this, (int)(initPos.x), (int)(initPos.z), (int)transform.localEulerAngles.y, 0f);
		StopForCheckMsg();
	}
	
	public Vector3 GetRandomPos()
	{
		List<Vector3> randomPosList = new List<Vector3>();
		Vector3 curPos = Owner.transform.position;
		// These spots keep the owner's height. The nine spots are tried in a fixed order, and the
		// first one that passes CheckPosition is chosen.
		randomPosList.Add(new Vector3(curPos.x + 1, curPos.y, curPos.z));
		randomPosList.Add(new Vector3(curPos.x + 1, curPos.y, curPos.z + 1));
		randomPosList.Add(new Vector3(curPos.x + 1, curPos.y, curPos.z - 1));
		
		randomPosList.Add(new Vector3(curPos.x - 1, curPos.y, curPos.z));
		randomPosList.Add(new Vector3(curPos.x - 1, curPos.y, curPos.z + 1));
		randomPosList.Add(new Vector3(curPos.x - 1, curPos.y, curPos.z - 1));
		
		randomPosList.Add(new Vector3(curPos.x, curPos.y, curPos.z));
		randomPosList.Add(new Vector3(curPos.x, curPos.y, curPos.z + 1));
		randomPosList.Add(new Vector3(curPos.x, curPos.y, curPos.z - 1));
		
		Vector3 retTraget = Vector3.zero;
		for(int i = 0; i < randomPosList.Count; ++i)
		{
			if(GameStageUtility.CheckPosition(curPos, randomPosList[i]))
			{
				retTraget = randomPosList[i];
				break;
			}
		}
		// The owner's position is also used when the chosen spot is exactly Vector3.zero. For
		// example, with the owner at (-1,0,0), a passing first spot of (0,0,0) still falls back to
		// (-1,0,0).
		if(retTraget == Vector3.zero)
		{
			retTraget = curPos;
		}
		return retTraget;
	}
	
	/// <summary>
	/// This holds the item the pet is walking to in aiFight. It is cleared when aiFight exits or
	/// when RemoveDropItemInWaitList matches its id.
	/// </summary>
	public DropItem curTargetItem;
	/// <summary>
	/// The server instance ids are handled in order, first in first out. Add does not check for
	/// duplicates.
	/// </summary>
	public List<ulong> waitToPickUpList = new List<ulong>();
	
	public void StopForCheckMsg()
	{
		StopMovingTo();
	}
	
	/// <summary>
	/// Drops whose OwnerID is not the owner's id are ignored, and so is every drop while Owner is
	/// null.
	/// </summary>
	protected void OnAddDropItem(DropItemInfo _item)
	{
		if(Owner == null)
		{
			return;
		}
		
		if(_item.OwnerID == Owner.id)
		{
			waitToPickUpList.Add(_item.ServerInstanceID);
		}
	}
	
	/// <summary>
	/// The id is removed before the lookup, so an id with no item on the stage is dropped from the
	/// queue.
	/// </summary>
	protected DropItem PopWaitPickUpItem()
	{
		if(waitToPickUpList.Count == 0)
		{
			return null;
		}
		ulong instanceID = waitToPickUpList[0];
		waitToPickUpList.RemoveAt(0);
		return GameStageUtility.GetDropItem(GameCenter.curGameStage, instanceID);
	}
	
	/// <summary>
	/// List.Remove deletes only the first match, so an id queued twice leaves one copy. Nulling
	/// curTargetItem while in aiFight makes the next update pop the following id.
	/// </summary>
	public void RemoveDropItemInWaitList(ulong _instance)
	{
		if(waitToPickUpList.Contains(_instance))
		{
			waitToPickUpList.Remove(_instance);
		}
		
		if(curTargetItem != null && curTargetItem.id == _instance)
		{
			curTargetItem = null;
		}
	}
}
