/// <summary>
/// CONVENTIONAL is -1, and values 1 to 3 are unused.
/// </summary>
public enum SortStateType
{
    CONVENTIONAL = -1,
    STORYTASKS = 0,
    DAILYTASKS = 4,
    FORTHETASK = 5,
    TASKREWARDS = 6,
    TASKDESCRIPTION=7,
}
