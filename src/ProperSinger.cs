/// <summary>
/// One attribute line: the tag, its value now and its value after an upgrade.
/// </summary>
public class ProperSinger
{
    public ActorPropertyTag tag;
    public int before;
    public int after;

    public ProperSinger()
    {
    }

    public ProperSinger(ActorPropertyTag _tag, int _before, int _after = 0)
    {
        tag = _tag;
        before = _before;
        after = _after;
    }

    /// <summary>
    /// Values given as text; an empty or non-numeric text counts as 0.
    /// </summary>
    public ProperSinger(ActorPropertyTag _tag, string _before, string _after)
    {
        tag = _tag;
        int.TryParse(_before, out before);
        int.TryParse(_after, out after);
    }
}
