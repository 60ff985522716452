/*
 * Keeps the names of the current background music and sound effect, gated by the music and
 * sound-effect switches of systemSettingMng. AutoPlayBGM and PlaySound read those switches at each
 * call, and the Stop methods reset the names to null.
 */
using UnityEngine;

/// <summary>
/// 声音管理：背景音乐与音效（按系统设置的开关播放）
/// </summary>
public class SoundMng
{
    /// <summary>
    /// 音效类型。SELECTMAN 之后紧接另两个职业的选角音效（CharacterCreate 按职业顺序加上偏移）
    /// </summary>
    public enum SoundEffectType
    {
        AddStar = 1,
        FeedPet = 2,
        HeroLevelUp = 3,
        RandomReward = 4,
        RoleDie = 5,
        RoleSkillLevelUp = 6,
        SELECTMAN = 7,
        SQLevelUp = 10,
        StoneLevelUp = 11,
    }

    /// <summary>
    /// 正在播放的背景音乐，没有为null
    /// </summary>
    protected string curBGM = null;
    /// <summary>
    /// 正在播放的音效，没有为null
    /// </summary>
    protected string curSoundEffect = null;

    public static SoundMng CreateNew()
    {
        return new SoundMng();
    }

    public void AutoPlayBGM()
    {
        curBGM = GameCenter.systemSettingMng.OpenMusic ? "BGM" : null;
    }

    public void StopPlayBGM()
    {
        curBGM = null;
    }

    public void DungeonWin()
    {
        PlaySound("DungeonWin", 1f);
    }

    public void DungeonFail()
    {
        PlaySound("DungeonFail", 1f);
    }

    public void PlaySoundEffect(SoundEffectType _type)
    {
        // The enum member's name is the sound name, so renaming a member changes which sound is
        // asked for.
        PlaySound(_type.ToString(), 1f);
    }

    public void PlaySound(string _name, float _volume)
    {
        // With sound effects switched off, or with an empty name, the current effect is left
        // unchanged.
        if (!GameCenter.systemSettingMng.OpenSoundEffect || string.IsNullOrEmpty(_name))
        {
            return;
        }
        curSoundEffect = _name;
    }

    public void StopPlaySoundEffect()
    {
        curSoundEffect = null;
    }
}
