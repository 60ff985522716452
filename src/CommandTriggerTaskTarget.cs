/*
 * Handles a reached target for task flow, using a 1.0 default range and the same null, dummy and
 * scene checks as the general trigger command. Only NPCs, fly points and scene items are acted on.
 * Any other type just plays the sound and returns true. NPCs and scene items become the player's
 * CurTarget. An NPC opens the dialogue unless a dialog or mutually exclusive window is already
 * open. A fly point replaces the actor's queued commands with a move followed by a fly command. A
 * scene item may dismount the player but sends no touch request.
 */
using UnityEngine;
public class CommandTriggerTaskTarget : ActorCommand
{	
	public InteractiveObject	target;
	
	public float				minDistance = 1.0f;
	
    public CommandTriggerTaskTarget()
	{	
	}
	
	public override bool Exec(Actor _actor)
	{	
		if( target == null )
			return true;
		if( target.isDummy )
			return false;
		
		if( GameCenter.curGameStage == null || !GameCenter.sceneMng.EnterSucceed )
			return false;
		
		Vector3 targetPosition = target.transform.position;
		
		Vector3 offSetVec = _actor.transform.position - targetPosition;
		
		if( offSetVec.sqrMagnitude <= minDistance * minDistance )
		{
			target.InteractionSound();
            MainPlayer curMainPlayer = null;
			switch( target.typeID )
			{
				case ObjectType.NPC:
				{
                      curMainPlayer = _actor as MainPlayer;
                      if(curMainPlayer != null )
                      {
                         curMainPlayer.CurTarget = target; 
                      }
					
					NPC npc = target as NPC;
					// This sets the global main player's target, whatever actor ran the command.
					GameCenter.curMainPlayer.CurTarget = npc;

					if( GameCenter.taskMng.IsOpenDialog == false && GameCenter.uIMng.HasOpenMutualExclusionWnd == false )
					{
						GameCenter.uIMng.SwitchToUI(GUIType.NPCDIALOGUE);
						GameCenter.taskMng.SetNPCDialogActive(false);
					}
					
					break;
				}
			
				case ObjectType.FlyPoint:
				{
					FlyPoint flyPoint = target as FlyPoint;
					curMainPlayer = _actor as MainPlayer;
					if( curMainPlayer != null && flyPoint != null )
					{
						// Pending commands are cleared first, so the move and the fly command are
						// the only ones pushed afterwards, in that order.
						curMainPlayer.CancelCommands();
						
						Command_MoveTo command_moveTo = new Command_MoveTo();
						// The move goes to the fly point's own position with a maxDistance of
						// zero.
						command_moveTo.destPos = flyPoint.gameObject.transform.position;
						command_moveTo.maxDistance = 0.0f;
						curMainPlayer.commandMng.PushCommand(command_moveTo);
						
						Command_FlyPoint command_flyPoint = new Command_FlyPoint();
						// The fly command carries the fly point's reference id, cast to ulong.
						command_flyPoint.type = (ulong)flyPoint.RefData.id;
						// This pushes to the global main player's queue, while the move went to
						// the actor's queue. The two are the same only when the actor is the
						// global main player.
						GameCenter.curMainPlayer.commandMng.PushCommand(command_flyPoint);
					}
				}
				break;
				
				case ObjectType.SceneItem:
				{
					curMainPlayer = _actor as MainPlayer;
                    if(curMainPlayer != null )
                    {
                        curMainPlayer.CurTarget = target; 
                    }
					
					SceneItem sceneItem = target as SceneItem;
					// Stopping the ride is requested only for TOUCH-type items while the player is
					// riding.
					if( sceneItem != null && sceneItem.IsTouchType == TouchType.TOUCH &&
					(GameCenter.mainPlayerMng.MainPlayerInfo.CurMountInfo != null && 
					GameCenter.mainPlayerMng.MainPlayerInfo.CurMountInfo.IsRiding) )
					{
						GameCenter.mountMng.C2S_UpdateRideState(false);
					}
				}
				break;
			}
			
			return true;
		}
		
		return false;
	}
}
