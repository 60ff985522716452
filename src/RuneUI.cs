/*
 * Shows one row of a skill's rune list: icon, unlock, switch and in-use states, a lock reason and
 * a red point. RefreshRuneInfo sets every state from a RuneInfo and the owning SkillInfo;
 * CurRuneInfo, Canlock and MetempsychosisState read what it writes, so it has to run first.
 */
using UnityEngine;
//符文条信息脚本。
public class RuneUI : MonoBehaviour {

    public UIButton runeIconButton;
    public UISprite runeIconSprite;//符文图标图片

    public UISprite usingSprite;//选中图片
    public UIButton changeButton;//切换符文按钮

    public GameObject canUnlock;//未解锁时的节点。
    public UIButton uLockButton;//解锁按钮

    public UILabel usingLabel;//正在使用文本

    public GameObject notUnlock;//未达到解锁条件时的节点
    public UILabel levelLockLabel;//解锁的技能、玩家等级文本

    public UISpriteEx spEx;
    public GameObject redPoint;

    /// <summary>
    /// Reincarnation requirement for the current rune and profession, cached by
    /// MetempsychosisState; null when the rune has none, which also picks the lock-label branch
    /// below.
    /// </summary>
    private ReincarnationRewardRef reincarnationRewardData;

    //当前符文的数据
    private RuneInfo curRuneInfo;
    public RuneInfo CurRuneInfo
    {
        get
        {
            return curRuneInfo;
        }
    }
    
    //当前符文可解锁（未获得且达到解锁条件，即显示解锁节点时）
    public bool Canlock
    {
        get
        {
            return canUnlock.activeSelf;
        }
    }

    //当前符文是否达到轮回解锁条件
    protected bool MetempsychosisState()
    {
        // Needs curRuneInfo set first. A rune with no reincarnation config counts as met;
        // otherwise the reincarnation count must be at least num, e.g. a count of 2 against num 3
        // gives false.
        reincarnationRewardData = ConfigMng.Instance.GetReincarnationSkillRef(curRuneInfo.ID, GameCenter.mainPlayerMng.MainPlayerInfo.Prof);
        if (reincarnationRewardData != null)
        {
            if (GameCenter.reincarnationMng.GetTime >= reincarnationRewardData.num)
            {
                return true;
            }
            return false;
        }
        return true;
    }

    public void RefreshRuneInfo(RuneInfo runeInfo, SkillInfo skillInfo)
    {
        curRuneInfo = runeInfo;
        
        bool isCurRuneState = skillInfo.SkillCurRune == runeInfo.ID;

        runeIconSprite.spriteName = runeInfo.RuneIcon;

        runeIconButton.normalSprite = runeInfo.RuneIcon;

        bool bMetempsychosisState = MetempsychosisState();

        // canUnlock and notUnlock are both hidden for an owned rune; for an unowned one exactly
        // one shows, depending on whether all three conditions hold.
        canUnlock.SetActive(!runeInfo.HaveGot 
            && bMetempsychosisState
            && skillInfo.SkillLv >= runeInfo.UnlockSkillLv
            && GameCenter.mainPlayerMng.MainPlayerInfo.Level >= runeInfo.UnlockPlayerLv);
        notUnlock.SetActive(!runeInfo.HaveGot
            && (!bMetempsychosisState
            || skillInfo.SkillLv < runeInfo.UnlockSkillLv
            || GameCenter.mainPlayerMng.MainPlayerInfo.Level < runeInfo.UnlockPlayerLv));
        
        // Without reincarnation config, notUnlock is hidden when both levels are met, so leaving
        // the label untouched then shows nothing.
        if (reincarnationRewardData == null)
        {
            if (skillInfo.SkillLv < runeInfo.UnlockSkillLv)
            {
                levelLockLabel.text = ConfigMng.Instance.GetTextReplaceConfigRef(140).textReplace
                    + runeInfo.UnlockSkillLv
                    + ConfigMng.Instance.GetTextReplaceConfigRef(130).textReplace;
            }
            else if (GameCenter.mainPlayerMng.MainPlayerInfo.Level < runeInfo.UnlockPlayerLv)
            {
                levelLockLabel.text = ConfigMng.Instance.GetTextReplaceConfigRef(152).textReplace.Replace("#0#", runeInfo.UnlockPlayerLv.ToString());
            }
        }
        else
        {
            levelLockLabel.text = ConfigMng.Instance.GetTextReplaceConfigRef(150).textReplace.Replace("#0#", reincarnationRewardData.num.ToString());
        }
        
        changeButton.gameObject.SetActive(runeInfo.HaveGot && !isCurRuneState);

        usingLabel.gameObject.SetActive(runeInfo.HaveGot && isCurRuneState);

        if (spEx != null)
        {
			// Any unowned rune is gray; an owned one is gray only if the skill level is below its
			// unlock level.
			spEx.IsGray = (!runeInfo.HaveGot || skillInfo.SkillLv < runeInfo.UnlockSkillLv) ? UISpriteEx.ColorGray.Gray : UISpriteEx.ColorGray.Normal;
        }

        if (redPoint != null)
        {
            // RuneInfo.Canlock checks only ownership and the two levels, not the reincarnation
            // requirement.
            redPoint.SetActive(runeInfo.Canlock);
        }
    }
    public void SetSelected(bool selected)
    {
        usingSprite.gameObject.SetActive(selected);
    }
}
