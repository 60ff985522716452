
/// <summary>
/// 改名（除创建外，代码中没有用到它的成员）
/// </summary>
public class ChangeNameMng
{
    /// <summary>
    /// Reuses GameCenter.changeNameMng if set, otherwise returns a new instance and registers
    /// nothing.
    /// </summary>
    public static ChangeNameMng CreateNew()
    {
        if (GameCenter.changeNameMng == null)
        {
            return new ChangeNameMng();
        }
        return GameCenter.changeNameMng;
    }
}
