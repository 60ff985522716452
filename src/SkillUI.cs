/*
 * Draws one entry of the skill list from a SkillInfo. A learned skill shows its current rune icon
 * and its level; an unlearned one shows a lock with the first unmet requirement. The red point
 * follows SkillInfo's upgrade and rune checks. SetSelected toggles the selection sprite separately
 * from Refresh.
 */
using UnityEngine;
//技能列表单个item的UI脚本
public class SkillUI : MonoBehaviour {

    public UIButton skillIconButton;
    public UISprite skillIconSprite;//技能图标
    public UISprite checkSprite;//选中
    public GameObject levelRootGO;//等级节点
    public UILabel levelLabel;//等级
    public GameObject lockRootGO;//锁定节点
    public UILabel lockDes;//解锁条件
    public GameObject redPoint;//红点
    //当前数据
    private SkillInfo curSkillInfo;

    public SkillInfo CurSkillInfo
    {
        get
        {
            return curSkillInfo;
        }
    }

    public int index;
    public void Refresh(SkillInfo skillInfo,int _index)
    {
        curSkillInfo = skillInfo;
        index = _index;
        // A level of 0 or below counts as locked, and the lock and level nodes are always in
        // opposite states.
        lockRootGO.SetActive(skillInfo.SkillLv <= 0);
        levelRootGO.SetActive(skillInfo.SkillLv > 0);
        if (skillIconButton != null)
        {
            skillIconButton.gameObject.SetActive(skillInfo.SkillLv > 0);
        }
        if (skillInfo.SkillLv > 0)
        {
            // The icon comes from the current rune's config, so switching runes changes the
            // picture.
            SkillRuneRef skillrune = ConfigMng.Instance.GetSkillRuneRef(skillInfo.SkillCurRune);
            skillIconSprite.spriteName = skillrune.runeIcon;
            if(skillIconButton != null)
                skillIconButton.normalSprite = skillrune.runeIcon;
            levelLabel.text = ConfigMng.Instance.GetTextReplaceConfigRef(146).textReplace + skillInfo.SkillLv;
        }
        else
        {
            // The checkpoint requirement is checked before the level one, so only the first unmet
            // requirement is shown. If both are met, lockDes keeps its previous text.
            if (skillInfo.UnlockCheckpoint > GameCenter.mainPlayerMng.MainPlayerInfo.DungeonID)
            {
                // The "#0#" marker in the configured text is replaced by the required value.
                lockDes.text = ConfigMng.Instance.GetTextReplaceConfigRef(151).textReplace.Replace("#0#", skillInfo.UnlockCheckpoint.ToString());
            }
            else if (skillInfo.UnlockLv > GameCenter.mainPlayerMng.MainPlayerInfo.Level)
            {
                lockDes.text = ConfigMng.Instance.GetTextReplaceConfigRef(141).textReplace.Replace("#0#", skillInfo.UnlockLv.ToString());
            }
        }
        if(redPoint != null)
            redPoint.SetActive(skillInfo.CanLearn || skillInfo.CanClearRune);
    }

    public void SetSelected(bool selected)
    {
        checkSprite.enabled = selected;
    }
}
