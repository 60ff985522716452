/// <summary>
/// A player's camp office, as the server numbers it (camp_leader); the files only carry the
/// number.
/// </summary>
public enum CampLeaderTag
{
}
