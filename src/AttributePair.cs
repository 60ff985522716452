using System;

/// <summary>
/// One attribute of a row: which property (tag) and how much (value).
/// </summary>
[Serializable]
public class AttributePair
{
    public ActorPropertyTag tag;
    public int value;
}
