/*
 * Returns true once the actor is within minDistance of targetPosition. With the default
 * minDistance of 0, only the exact position counts.
 */
using UnityEngine;

public class Command_CheckIfDistanceValid : ActorCommand
{	
	
	public float		minDistance = 0.0f;
	
	public Vector3		targetPosition = Vector3.zero;
	
	public bool			ignoreY = true;
	
	public Command_CheckIfDistanceValid()
	{	
	}
	
	public override bool Exec( Actor _actor )
	{
		Vector3 offSetVec = targetPosition - _actor.transform.position;
		
		if( ignoreY )
		{
			// With ignoreY set, height differences are ignored and only ground distance is
			// measured.
			offSetVec.y = 0.0f;
		}
		
		if( offSetVec.sqrMagnitude <= minDistance*minDistance )
		{
			return true;
		}
		
		return false;
	}
}
