/// <summary>
/// Entries of a SceneConfigData (the scene's asset links set in the back office); nothing reads
/// them yet.
/// </summary>
[System.Serializable()]
public class SceneAsset
{
}

[System.Serializable()]
public class MaterialAsset
{
}
