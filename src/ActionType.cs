/// <summary>
/// Held by a table row as the number the table gives; the code names no member.
/// </summary>
public enum ActionType
{
}
