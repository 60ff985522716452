using System;

/// <summary>
/// A profession row of PlayerConfig, keyed by id (the profession).
/// </summary>
[Serializable]
public class PlayerConfig
{
    public int id;
    public string name = string.Empty;
}
