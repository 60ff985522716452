/// <summary>
/// Which window a model preview is set up for.
/// </summary>
public enum PreviewConfigType
{
    Task,
}
