/*
 * Drives a skill button's icon and cooldown display. FillInfo reads the cooldown from the skill's
 * current rune config and, if the server has confirmed the ability, starts counting down from its
 * remaining time. Update shrinks the mask and counts the label down while IsDown is set, and
 * EnterCooling starts a new round. The icon follows equipment updates.
 */
using UnityEngine;

public class TreatmentItem : MonoBehaviour
{
    public UISpriteEx SkillIcon;//技能Icon
    public UISprite CoolingMask;//技能冷却mask
    public UILabel TimeLable;//剩余时间显示Lable
    public float CoolingTime = 10;//冷却时间
    public float CurTime;//技能剩余时间
    bool isdown = false;//是否处于技能冷却状态
    bool isCool = false;
    protected bool isMilitaryIcon = false;
    SkillInfo skillInfo;
    AbilityInstance ability;
    string iconName = string.Empty;
    public bool IsDown
    {
        get
        {
            return isdown;
        }
        set
        {
            isdown = value;
        }
    }

    public bool IsMilitaryIcon
    {
        get
        {
            return isMilitaryIcon;
        }
        set
        {
            isMilitaryIcon = value;
        }
    }

    public void FillInfo(SkillInfo _info, AbilityInstance _ability)
    {
        skillInfo = _info;
        ability = _ability;

        if(skillInfo == null)
        {
            return;
        }

        // Level-0 skills keep the inspector values of CoolingTime and CurTime.
        if (skillInfo.SkillLv > 0)
        {
            CoolingTime = ConfigMng.Instance.GetSkillLvDataRef(ConfigMng.Instance.GetSkillRuneRef(_info.SkillCurRune).performanceID).cd;
            // Without server confirmation the full cooldown is loaded but not started;
            // EnterCooling starts it later.
            if(ability.HasServerConfirm)
            {
                CurTime = ability.RestCD;
                isdown = true;
            }
            else
            {
                CurTime = CoolingTime;
            }
        }
        if (SkillIcon != null)
        {
            iconName = ConfigMng.Instance.GetSkillRuneRef(skillInfo.SkillCurRune).runeIcon;
            SkillIcon.spriteName = iconName;
        }
        ReplaceIcon();
    }

    void Start()
    {
        // Removing the handler first prevents a duplicate on the shared inventory event.
        GameCenter.inventoryMng.OnEquipUpdate -= ReplaceIcon;
        GameCenter.inventoryMng.OnEquipUpdate += ReplaceIcon;
    }

    void OnDestroy()
    {
        GameCenter.inventoryMng.OnEquipUpdate -= ReplaceIcon;
    }

    void Update()
    {
        if (isdown && CoolingMask != null && TimeLable != null)
        {
            // First frame of a round: the mask and label switch on. Because isCool is now true,
            // the block below runs in the same frame, so the display reflects CurTime at once.
            if (!isCool)
            {
                CoolingMask.gameObject.SetActive(true);
                TimeLable.gameObject.SetActive(true);
                TimeLable.text = Mathf.Round(CoolingTime).ToString();
                CoolingMask.fillAmount = 1.0f;
                isCool = true;
            }            
            if (isCool)
            {
                // The fill is the remaining share: CurTime 4 of a CoolingTime of 10 gives 0.4, and
                // the label shows 4.
                CoolingMask.fillAmount = CurTime / CoolingTime;
                CurTime -= Time.deltaTime;
                TimeLable.text = Mathf.Round(CurTime).ToString();
                // The round ends once less than 0.01 s remains. CurTime is refilled to the full
                // cooldown so the next EnterCooling starts from the top.
                if (CurTime <= 0.01f)
                {
                    isCool = false;
                    isdown = false;
                    CoolingMask.fillAmount = 0;
                    CoolingMask.gameObject.SetActive(false);
                    TimeLable.gameObject.SetActive(false);
                    CurTime = CoolingTime;
                }
            }
        }
    }

    public void EnterCooling()
    {
        IsDown = true;
    }

    void ReplaceIcon()
    {
        // Unless the item is flagged as a military icon, an equipped badge's icon overrides the
        // rune icon saved by FillInfo; military icons use the skill's own icon.
        if(!IsMilitaryIcon)
        {
            System.Collections.Generic.Dictionary<EquipSlot, EquipmentInfo> equipDic = GameCenter.inventoryMng.EquipDictionary;
            if (SkillIcon != null && equipDic.ContainsKey(EquipSlot.badge))
            {
                SkillIcon.spriteName = equipDic[EquipSlot.badge].IconName;
            }
            else if (SkillIcon != null)
            {
                SkillIcon.spriteName = iconName;
            }
        }
        else if (SkillIcon != null)
        {
            SkillIcon.spriteName = skillInfo.SkillIcon;
        }
    }

    public void DoSetSilent(bool isSilent)
    {
        if(SkillIcon != null)
        {
            if(isSilent)
            {
                SkillIcon.IsGray = UISpriteEx.ColorGray.Gray;
            }
            else
            {
                SkillIcon.IsGray = UISpriteEx.ColorGray.normal;
            }
        }
    }
}
