/// <summary>
/// Four skill target types, with NONE at zero.
/// </summary>
public enum SkillTargetType
{
    NONE = 0,
    ENEMY = 1,
    SELF = 2,
    TEAMMATE = 3,
}
