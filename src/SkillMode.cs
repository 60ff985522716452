/// <summary>
/// Six skill modes with explicit values from 0 to 5.
/// </summary>
public enum SkillMode
{
    CLIENTSKILL = 0,
    SCRIPTSKILL = 1,
    PASSIVESKILL = 2,
    NORMALSKILL = 3, 
    PARALLELSKILL = 4,
    AISKILL_CALL_BY_HP = 5,
}
