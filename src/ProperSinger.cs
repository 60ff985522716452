/// <summary>
/// One attribute line: the tag, its value now and its value after an upgrade.
/// </summary>
public class ProperSinger
{
    public ActorPropertyTag tag;
    public int before;
    public int after;
    /// <summary>
    /// The two values as shown (e.g. "5%"), when they are given as text.
    /// </summary>
    public string valueOne;
    public string valueTwo;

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
    /// Values given as text, kept as shown; an empty or non-numeric text counts as 0.
    /// </summary>
    public ProperSinger(ActorPropertyTag _tag, string _before, string _after)
    {
        tag = _tag;
        valueOne = _before;
        valueTwo = _after;
        int.TryParse(_before, out before);
        int.TryParse(_after, out after);
    }
}
