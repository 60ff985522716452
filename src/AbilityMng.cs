using st.net.NetBase;

/// <summary>
/// Combat events of the main player that the windows follow, and the god weapon (artifact) skill.
/// </summary>
public class AbilityMng
{
    /// <summary>
    /// Action code of the generic request that uses the god weapon.
    /// </summary>
    public const int ACTION_USE_GOD_WEAPON = 1201;
    /// <summary>
    /// Action code of the generic request that casts a skill.
    /// </summary>
    public const int ACTION_USE_ABILITY = 1202;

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
        AbilityMng mng = new AbilityMng();
        MsgHander.Regist(0xF11B, mng.S2C_GodWeaponEffect);
        return mng;
    }

    /// <summary>
    /// Uses the god weapon (artifact config id) on the target.
    /// </summary>
    public void C2S_UseGodWeapon(int _artifactID, ulong _targetID)
    {
        pt_action_two_int_d012 pt = new pt_action_two_int_d012();
        pt.action = ACTION_USE_GOD_WEAPON;
        pt.data_One = (ulong)_artifactID;
        pt.data_Two = _targetID;
        NetMsgMng.SendMsg(pt);
    }

    /// <summary>
    /// Casts the skill on the target (0: none).
    /// </summary>
    public void C2S_UseAbility(int _abilityID, ulong _targetID)
    {
        pt_action_two_int_d012 pt = new pt_action_two_int_d012();
        pt.action = ACTION_USE_ABILITY;
        pt.data_One = (ulong)_abilityID;
        pt.data_Two = _targetID;
        NetMsgMng.SendMsg(pt);
    }

    /// <summary>
    /// A god weapon skill took effect; the main player's own tells the windows it was released.
    /// </summary>
    protected void S2C_GodWeaponEffect(Pt _info)
    {
        pt_shenqi_skill_effect_f11b pt = _info as pt_shenqi_skill_effect_f11b;
        if (pt == null || GameCenter.curMainPlayer == null || pt.src_id != GameCenter.curMainPlayer.id)
        {
            return;
        }
        if (OnGodWeaponReleased != null)
        {
            OnGodWeaponReleased();
        }
    }
}
