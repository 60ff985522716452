
/// <summary>
/// 技能符文数据（SkillRuneRef加上是否已获得）
/// </summary>
public class RuneInfo
{
    protected SkillRuneRef refData;
    protected bool haveGot;

    /// <summary>
    /// Looks up the rune's SkillRuneRef once; if the id has no config entry, every config-backed
    /// property falls back to 0 or an empty string.
    /// </summary>
    public RuneInfo(int _runeID, bool _haveGot)
    {
        refData = ConfigMng.Instance.GetSkillRuneRef(_runeID);
        haveGot = _haveGot;
    }

    public int ID
    {
        get { return refData == null ? 0 : refData.runeId; }
    }

    public string RuneIcon
    {
        get { return refData == null ? string.Empty : refData.runeIcon; }
    }

    public bool HaveGot
    {
        get { return haveGot; }
    }

    public int UnlockSkillLv
    {
        get { return refData == null ? 0 : refData.unlockSkillLvl; }
    }

    public int UnlockPlayerLv
    {
        get { return refData == null ? 0 : refData.unlockPlayerLvl; }
    }

    public int UnlockPrice
    {
        get { return refData == null ? 0 : refData.unlockPrice; }
    }

    /// <summary>
    /// 未获得，且所属技能等级与主角等级都达到解锁条件
    /// </summary>
    public bool Canlock
    {
        get
        {
            if (haveGot || refData == null) return false;
            SkillInfo skill = null;
            // A skill missing from the skill manager counts as level 0, so any rune needing a
            // skill level above 0 stays locked; e.g. UnlockSkillLv 3 with skill level 2 gives
            // false.
            if (GameCenter.skillMng != null && GameCenter.skillMng.skillDic.ContainsKey(refData.skillMainId))
                skill = GameCenter.skillMng.skillDic[refData.skillMainId];
            int skillLv = skill == null ? 0 : skill.SkillLv;
            // Both checks are inclusive: a player exactly at UnlockPlayerLv qualifies.
            return skillLv >= UnlockSkillLv && GameCenter.mainPlayerMng.MainPlayerInfo.Level >= UnlockPlayerLv;
        }
    }
}
