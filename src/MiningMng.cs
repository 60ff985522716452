
/// <summary>
/// 秘境寻宝（除创建外，代码中没有用到它的成员）
/// </summary>
public class MiningMng
{
    /// <summary>
    /// Returns the GameCenter instance when one exists, otherwise a new one.
    /// </summary>
    public static MiningMng CreateNew()
    {
        if (GameCenter.miningMng == null)
        {
            return new MiningMng();
        }
        return GameCenter.miningMng;
    }
}
