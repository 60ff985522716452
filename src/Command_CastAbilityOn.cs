/// <summary>
/// Casts an ability on a SmartActor, either freely or against a target. Exec returns false to hold
/// the command while a normal skill is blocked by protection, the actor is rigid or not a
/// SmartActor, or the scene is not ready. It returns true once the command is finished. That
/// happens when there is no ability or the actor is dead, when the cast is attempted, or when a
/// player just turns toward a target the normal skill cannot be used on. OnCancel clears the main
/// player's pending ability if it is this one.
/// </summary>
public class Command_CastAbilityOn : ActorCommand
{	
	public AbilityInstance		abilityInstance;
	
	public InteractiveObject	target;
	
	public bool					forceNeedWalkable = false;	
	
	public Command_CastAbilityOn()
	{
			
	}
		
	public override bool Exec( Actor _actor )
	{	
		SmartActor _smartActor = _actor as SmartActor;
		
		if( abilityInstance == null )
		{
			return true;	
		}
		
		if( abilityInstance.thisSkillMode == SkillMode.NORMALSKILL && _smartActor != null && _smartActor.IsProtecting )
		{
			return false;
		}

		if( _smartActor == null || _smartActor.isRigidity )
		{
			return false;
		}
		
		if(GameCenter.curGameStage == null || !GameCenter.sceneMng.EnterSucceed)
		{
			return false;
		}
		
		if( _smartActor.isDead )/// 自己死亡不允许释放技能
		{
			return true;			
		}
		
		if( target == null )
		{
			// An ability that needs a target, when none is given, finishes without casting.
			if( abilityInstance.NeedTarget )
			{
				return true;
			}
   			
			_smartActor.UseAbility(abilityInstance);
			
			return true;
		}
		
		Actor temp = target as Actor;
		// A dead Actor target skips the CanUseFor check and the ability is used directly.
		if (temp != null && temp.isDead)
		{
			_smartActor.UseAbility(abilityInstance);			
			return true;
		}
		
		if( abilityInstance.thisSkillMode == SkillMode.NORMALSKILL )
		{
			if( !abilityInstance.NeedTarget || abilityInstance.CanUseFor(target) )
			{
				_smartActor.UseAbility( abilityInstance );
				return true;	
			}
			else
			{
				// A normal skill that cannot be used on this target is not cast. A player just
				// turns toward the target, and the command still finishes.
				PlayerBase _pb = _smartActor as PlayerBase;
				if (_pb != null)
					_pb.FaceTo(target.transform.position);
				return true;
			}
		}
		else
		{
			// Non-normal skill modes are cast without checking the target.
			_smartActor.UseAbility( abilityInstance );
			return true;
		}
	}

	public override void OnCancel(Actor _actor)
	{
		base.OnCancel(_actor);

		MainPlayer mainPlayer = _actor as MainPlayer;
		// The field is cleared only if it still holds this instance, so a newer attempt is kept.
		if(mainPlayer != null && mainPlayer.curTryUseAbility == abilityInstance)		
			mainPlayer.curTryUseAbility = null;
	}
}
