/// <summary>
/// A player character in the scene, the main player or another one.
/// </summary>
public class PlayerBase : SmartActor
{
}
