using System.Collections.Generic;

/// <summary>
/// One ability (skill) at a level, with the effects it shows while it runs, from its
/// performance row (SkillPerformanceRef).
/// </summary>
public class AbilityInstance
{
    protected int abilityID;
    protected int level;
    protected SkillPerformanceRef performanceRef;

    public AbilityInstance(int _abilityID, int _level)
    {
        abilityID = _abilityID;
        level = _level;
        performanceRef = ConfigMng.Instance.GetSkillPerformanceRef(_abilityID);
    }

    public int AbilityID
    {
        get { return abilityID; }
    }

    public int Level
    {
        get { return level; }
    }

    /// <summary>
    /// How the skill runs: a normal attack (NORMALSKILL) needs a target and waits while the caster
    /// is protected.
    /// </summary>
    public SkillMode thisSkillMode = SkillMode.CLIENTSKILL;

    protected bool hasServerConfirm = false;
    protected float cdEndTime = 0f;

    public bool NeedTarget
    {
        get { return thisSkillMode == SkillMode.NORMALSKILL; }
    }

    /// <summary>
    /// Whether it can hit the target: a living monster, or another player.
    /// </summary>
    public bool CanUseFor(InteractiveObject _target)
    {
        Actor actor = _target as Actor;
        if (actor == null || actor.isDead)
        {
            return false;
        }
        return _target.typeID == ObjectType.MOB || (_target.typeID == ObjectType.Player && _target != GameCenter.curMainPlayer);
    }

    /// <summary>
    /// The server took the last use and its cooldown (RestCD seconds left) is running.
    /// </summary>
    public bool HasServerConfirm
    {
        get { return hasServerConfirm && RestCD > 0f; }
    }

    public float RestCD
    {
        get { return UnityEngine.Mathf.Max(0f, cdEndTime - UnityEngine.Time.time); }
    }

    /// <summary>
    /// The server answered a use: the cooldown of _cd seconds starts now.
    /// </summary>
    public void ServerConfirm(float _cd)
    {
        hasServerConfirm = true;
        cdEndTime = UnityEngine.Time.time + _cd;
    }

    /// <summary>
    /// Names of the effect assets played while the ability runs.
    /// </summary>
    public List<string> ProcessEffectList
    {
        get { return performanceRef == null ? new List<string>() : performanceRef.processEffectList; }
    }
}
