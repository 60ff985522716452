/// <summary>
/// Combat events of the main player that the windows follow.
/// </summary>
public class AbilityMng
{
    /// <summary>
    /// A lasting buff of a boss was added (true) or removed, with its time and config row.
    /// </summary>
    public System.Action<bool, float, SkillBuffRef> OnBossRefreshDurativeBuff;
    public System.Action OnGodWeaponReleased;
    /// <summary>
    /// The main player was hit, by this actor.
    /// </summary>
    public System.Action<SmartActor> OnMainPlayerBeHit;
    /// <summary>
    /// The main player killed a monster (true when it was a boss).
    /// </summary>
    public System.Action<bool> OnMonsterDeadFromMainPlayer;

    public static AbilityMng CreateNew()
    {
        return new AbilityMng();
    }
}
