/// <summary>
/// Two skill groups: DAMAGE is 0 and BENEFIT is 1.
/// </summary>
public enum SkillGroup
{
    DAMAGE = 0,   
    BENEFIT = 1,
}
