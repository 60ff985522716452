using System;

/// <summary>
/// One property line of a row: which property (tag) and its growth value.
/// </summary>
[Serializable]
public class EntourageProp
{
    public ActorPropertyTag tag;
    public int growsValue;
}
