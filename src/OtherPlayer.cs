/// <summary>
/// Another player in the scene (its info is the base actorInfo, an OtherPlayerInfo).
/// </summary>
public class OtherPlayer : PlayerBase
{
}
