public enum TaskDataType
{
    /// <summary>
    /// Value order does not follow the comments' sequence: UnStart (1) sits between Started (0) and
    /// Ended (2).
    /// </summary>
    Started = 0,//接任务后完成的
    UnStart = 1,//历史已经完成而未接任务
    
    Ended = 2,//未曾接而完成的
}
