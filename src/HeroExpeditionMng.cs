
/// <summary>
/// 英雄远征（除创建外，代码中没有用到它的成员）
/// </summary>
public class HeroExpeditionMng
{
    /// <summary>
    /// Returns the instance GameCenter already holds when there is one, otherwise a new one.
    /// </summary>
    public static HeroExpeditionMng CreateNew()
    {
        if (GameCenter.heroExpeditionMng == null)
        {
            return new HeroExpeditionMng();
        }
        return GameCenter.heroExpeditionMng;
    }
}
