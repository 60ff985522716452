/// <summary>
/// What a character name may hold: letters (any script) and digits.
/// </summary>
public static class ActorNameChecker
{
    public static bool CheckActorName(string _name)
    {
        if (string.IsNullOrEmpty(_name))
        {
            return false;
        }
        for (int i = 0; i < _name.Length; i++)
        {
            if (!char.IsLetterOrDigit(_name[i]))
            {
                return false;
            }
        }
        return true;
    }
}
