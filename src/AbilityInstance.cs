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
    /// Names of the effect assets played while the ability runs.
    /// </summary>
    public List<string> ProcessEffectList
    {
        get { return performanceRef == null ? new List<string>() : performanceRef.processEffectList; }
    }
}
