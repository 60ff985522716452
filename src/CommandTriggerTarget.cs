/*
 * Waits until the actor is within minDistance (full 3D distance) of an interactive target, then
 * plays the target's interaction sound and acts on its type. An NPC target clears every NPC's
 * bubble, is marked clicked and may open the dialogue UI. A scene item may dismount the player and
 * then sends a touch request. Exec returns true when the target is null or has been handled. It
 * returns false for a dummy target, before the scene has been entered, or while out of range.
 */
using UnityEngine;
using System.Collections.Generic;
public class CommandTriggerTarget : ActorCommand
{	
	public InteractiveObject	target;
	
	public float				minDistance = 1.5f;
	
	public CommandTriggerTarget()
	{	
	}
	
	public override bool Exec(Actor _actor)
	{	
		if( target == null )
			return true;
		if( target.isDummy )
			return false;
		
		// Nothing happens until a stage exists and scene entry has succeeded.
		if( GameCenter.curGameStage == null || !GameCenter.sceneMng.EnterSucceed )
			return false;
		
		Vector3 targetPosition = target.transform.position;
		
		Vector3 offSetVec = _actor.transform.position - targetPosition;
		
		if( offSetVec.sqrMagnitude <= minDistance * minDistance )
		{
		    target.InteractionSound();
			switch( target.typeID )
			{
				case ObjectType.Unknown:
				{
					break;
				}
				
				case ObjectType.Player:
				{					
					break;
				}
				
				case ObjectType.PreviewPlayer:
				{			
					break;
				}	
			
				case ObjectType.Mount:
					break;
				case ObjectType.MOB:
					break;
				
				case ObjectType.NPC:
				{
					// 先把之前被点击NPC的状态转为正常
					List<NPC> npcs = GameStageUtility.GetNPCs(GameCenter.curGameStage);
					for(int i = 0; i < npcs.Count; i++)
					{
						npcs[i].CancelBubble();
					}
					
					NPC npc = target as NPC;
					if( npc != null )
					{
						npc.BeClick();
					}
					
					NPCTypeRef __ref = ConfigMng.Instance.GetNPCTypeRef((int)npc.id);
					NPCAIRef __refAI = ConfigMng.Instance.GetNPCAIRefByType((int)npc.id);
					// Dialogue is considered only when the NPC has tasks or a non-zero function1
					// or function2.
					if(GameCenter.taskMng.GetNPCTaskList((int)npc.id).Count != 0 || __ref.function1 != 0 || __ref.function2 != 0)
					{ 
						// The NPC's camp must equal the main player's camp or be 1.
						if(__refAI.camp == GameCenter.mainPlayerMng.MainPlayerInfo.Camp|| __refAI.camp == 1)
						{
							if( GameCenter.taskMng.IsOpenDialog == false )
							{
								GameCenter.uIMng.SwitchToUI(GUIType.NPCDIALOGUE);
							}
							// This runs whenever the camp check passes, even when a dialog was
							// already open and the UI was not switched.
							GameCenter.taskMng.SetNPCDialogActive(false);	
						}			
					}
					
					break;
				}
				
				case ObjectType.SceneItem:
				{
					SceneItem sceneItem = target as SceneItem;
					// A TOUCH-type item touched while riding first sends a request to stop riding.
					if( sceneItem != null && sceneItem.IsTouchType == TouchType.TOUCH &&
					(GameCenter.mainPlayerMng.MainPlayerInfo.CurMountInfo != null && 
					GameCenter.mainPlayerMng.MainPlayerInfo.CurMountInfo.IsRiding) )
					{
						GameCenter.mountMng.C2S_UpdateRideState(false);
					}
					
					// The touch request is sent for every SceneItem-typed target, even if the cast
					// above fails.
					GameCenter.mainPlayerMng.C2S_TouchSceneItem(target.id);
				}
				
				break;
				
				// These remaining types do nothing here, yet Exec still returns true because the
				// target was reached.
				case ObjectType.Entourage:
				{
				}
				break;
				
				case ObjectType.DropItem:
				{
				}
				break;
				case ObjectType.Pet:
				{
				}
				break;
			
				case ObjectType.FlyPoint:
				{
				}
				break;
				
				case ObjectType.CGObject:
				{
					
				}
				break;
				
				case ObjectType.Trap:
				{
				}
				break;
				
				case ObjectType.Model:
				{
				}
				break;
					
			}
			
			return true;
		}
		
		return false;
	}
}
