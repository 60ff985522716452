/// <summary>
/// How one camp treats another in a scene.
/// </summary>
public enum RelationType
{
    NO_ATTAK = 0,
    NOAUTOMATEDATTACKS = 1,
}
