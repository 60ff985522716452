/*
 * Combines a skill's config row with the level and runes sent by the server. The constructor seeds
 * the rune list with the base rune. Update rebuilds the owned runes and the current rune from a
 * normal_skill_list. Properties fall back to 0 or empty values when there is no config. CanLearn
 * and CanClearRune read the player's level and gold and the rune configs, and they drive the
 * red-point hints.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 主角单个技能的数据：配置（SkillMainConfigRef）加上服务器的等级与符文
/// </summary>
public class SkillInfo
{
    protected SkillMainConfigRef refData;
    protected int skillLv;
    protected int curRune;
    /// <summary>
    /// 已获得的符文：基础符文总是已获得，其余来自服务器的六个符文位（0为未获得）
    /// </summary>
    protected List<int> runeGet = new List<int>();

    public SkillInfo(SkillMainConfigRef _ref)
    {
        refData = _ref;
        // Until the first Update, the base rune is both the only owned rune and the current one,
        // and the level stays 0.
        runeGet.Add(SkillBaseRune);
        curRune = SkillBaseRune;
    }

    /// <summary>
    /// 服务器数据刷新：等级、六个已获得符文位、当前使用的符文
    /// </summary>
    public void Update(normal_skill_list _data)
    {
        skillLv = (int)_data.skill_lev;
        // The list is rebuilt from scratch, so runes the server no longer reports drop out.
        runeGet.Clear();
        runeGet.Add(SkillBaseRune);
        uint[] got = new uint[] { _data.rune_one, _data.rune_two, _data.rune_three, _data.rune_four, _data.rune_five, _data.rune_six };
        for (int i = 0; i < got.Length; i++)
        {
            // Zero slots are skipped. Example: slots 5,0,7,0,0,0 with base rune 1 give the list
            // 1,5,7.
            if (got[i] != 0) runeGet.Add((int)got[i]);
        }
        // A rune_use of 0 means no choice, so the base rune becomes current.
        curRune = _data.rune_use > 0 ? (int)_data.rune_use : SkillBaseRune;
    }

    public int SkillID
    {
        get { return refData == null ? 0 : refData.skillId; }
    }

    public int SkillLv
    {
        get { return skillLv; }
    }

    public int SkillLevelLimit
    {
        get { return refData == null ? 0 : refData.skillLevelLimit; }
    }

    public string SkillIcon
    {
        get { return refData == null ? string.Empty : refData.skillIcon; }
    }

    public int SkillBaseRune
    {
        get { return refData == null ? 0 : refData.baseRune; }
    }

    /// <summary>
    /// 专属符文（配置），0为空位
    /// </summary>
    public List<int> SkillProRune
    {
        // Returns a new empty list when there is no config; otherwise it returns the config's own
        // list.
        get { return refData == null ? new List<int>() : refData.proRuneList; }
    }

    public List<int> SkillRuneGet
    {
        get { return runeGet; }
    }

    public int SkillCurRune
    {
        get { return curRune; }
    }

    /// <summary>
    /// 解锁需要的主角等级
    /// </summary>
    public int UnlockLv
    {
        get { return refData == null ? 0 : refData.unlockLvl; }
    }

    /// <summary>
    /// 解锁需要通过的关卡
    /// </summary>
    public int UnlockCheckpoint
    {
        get { return refData == null ? 0 : refData.unlockCheckpoint; }
    }

    /// <summary>
    /// 已解锁、未满级、等级与金币满足时可升级
    /// </summary>
    public bool CanLearn
    {
        get
        {
            // Level 0 means not unlocked, and a level at or above the limit means maxed; either
            // case rules out upgrading.
            if (skillLv <= 0 || skillLv >= SkillLevelLimit) return false;
            // The level requirement is looked up by the skill id alone.
            SkillMainLvRef lvRef = ConfigMng.Instance.GetSkillMainLvRef(SkillID);
            if (lvRef == null) return false;
            MainPlayerInfo info = GameCenter.mainPlayerMng.MainPlayerInfo;
            // The coin cost is widened to ulong so it can be compared with the gold count.
            return lvRef.learnLv <= info.Level && (ulong)lvRef.learnCoin <= info.GoldCount;
        }
    }

    /// <summary>
    /// 有可解锁（未获得且条件满足）的专属符文
    /// </summary>
    public bool CanClearRune
    {
        get
        {
            List<int> proRune = SkillProRune;
            for (int i = 0; i < proRune.Count; i++)
            {
                // Empty slots (0) and runes already owned are skipped. Only a missing rune whose
                // RuneInfo reports Canlock makes this true.
                if (proRune[i] == 0 || runeGet.Contains(proRune[i])) continue;
                RuneInfo rune = new RuneInfo(proRune[i], false);
                if (rune.Canlock) return true;
            }
            return false;
        }
    }
}
