/// <summary>
/// The root an asset path is made under.
/// </summary>
public enum AssetPathType
{
    PersistentDataPath,
}
