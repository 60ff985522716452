/// <summary>
/// When a pet talks (EntourageTalkStepRef.talkType).
/// </summary>
public enum EntourageTalkType
{
    CALL = 1,
}
