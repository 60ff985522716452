/// <summary>
/// What the main player does once it reaches the spot it was sent to (CommandNoBodyTarget).
/// </summary>
public enum ActionTypeAfterReach
{
    None = 0,
    /// <summary>
    /// Dig for the wild treasure there.
    /// </summary>
    WildeTreature = 1,
}
