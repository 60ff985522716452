/// <summary>
/// 章节系统请求的action号
/// </summary>
public enum ChapterAction
{
    DETAILS = 20041,//请求章节数据
}
