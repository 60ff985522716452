/// <summary>
/// Six skill types, AOE 0 through OTHER 5.
/// </summary>
public enum SkillType
{
    AOE = 0,
    FOLLOWARROW = 1,
    DIRECTARROW = 2,
    TRAP = 3,
    CALL = 4,
    OTHER = 5,
}
