/// <summary>
/// Three task states: UnTake 0, Process 1, Finished 2.
/// </summary>
public enum TaskStateType
{
    UnTake = 0,
    Process = 1,
    Finished = 2,
}
