/// <summary>
/// A companion hero's kind (EntourageRef.type): 1 combat, 2 assassin, 3 support.
/// </summary>
public enum EntourageMngType
{
    ATTACK = 1,
    DEFENSE = 2,
    ASSIT = 3,
}
