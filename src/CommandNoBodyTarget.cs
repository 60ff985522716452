/*
 * Reports whether the actor has reached a stored position, measuring only the horizontal offset.
 * On arrival it may switch to a dig UI. Exec returns true once within minDistance, and false
 * otherwise or while reachPosition is zero.
 */
using UnityEngine;

public class CommandNoBodyTarget : ActorCommand
{			
	public ActionTypeAfterReach curAction;		
	public Vector3 reachPosition = Vector3.zero;
	public float minDistance = 1.0f;
	
	public CommandNoBodyTarget()
	{		
	}
	
	public override bool Exec(Actor _actor)
	{	
		// A zero reachPosition is treated as unset, so Exec reports not reached.
		if( this.reachPosition == Vector3.zero )
		{
			return false;
		}
				
		// Subtracting v cancels the Y difference, so the offset's Y is 0. For example,
		// actor (3,5,4) and reach (0,2,0) give (3,0,4).
		Vector3 v = new Vector3(0.0f, _actor.transform.position.y - this.reachPosition.y, 0.0f);
		Vector3 offSetVec = _actor.transform.position - this.reachPosition - v;
		      
		// This runs on the global main player on every call, whatever actor was passed and whether
		// or not it is in range.
		GameCenter.curMainPlayer.GoNormal();
     	
		// Squared lengths avoid a square root. With minDistance 1, an offset of (0.6,0,0.8) gives
		// 1.0, which counts as reached.
		if( offSetVec.sqrMagnitude <= minDistance*minDistance )
		{
			switch( curAction )
			{
				case ActionTypeAfterReach.None : break;
				case ActionTypeAfterReach.WildeTreature:
						GameCenter.uIMng.SwitchToUI(GUIType.DURINGDIGTREATURE);
				    break; 
				
				default : break;
			}
			return true;
		}
		
		return false;
	}
}
