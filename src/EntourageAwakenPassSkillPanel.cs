/*
 * Each time the panel is enabled, it shows the passive skill for the selected entourage's current
 * awaken star count. It fills the icon, name, star level and the current and next descriptions
 * from config lookups. The close button only deactivates the panel, so reopening it runs a fresh
 * fill.
 */
using UnityEngine;

public class EntourageAwakenPassSkillPanel : MonoBehaviour
{
    public UIButton closeBtn;
    public UISprite skillIcon;
    public UILabel skillNameLab;
    public UILabel skillLvLab;
    public UILabel curSkillDesLab;
    public UILabel nextSkillDesLab;

    protected NewEntourageInfo curNewEntourageInfo;
    EntourageAwakenRef curdata;
    PassiveSkillRef passiveSkillRef;
    void Awake()
    {
        if (closeBtn != null)
            UIEventListener.Get(closeBtn.gameObject).onClick = (a) => { this.gameObject.SetActive(false); };
    }

    void OnEnable()
    {
        FillInfo();
    }

    void OnDisable()
    {
        
    }

    void FillInfo()
    {
        this.curNewEntourageInfo = GameCenter.newentourageMng.CurSelectNewEntourageInfo;
        curdata = ConfigMng.Instance.GetEntourageAwakenRef(this.curNewEntourageInfo.CurAwakenStarNum, this.curNewEntourageInfo.Prof);
        passiveSkillRef = ConfigMng.Instance.GetPassiveSkillRef(curdata.passiveSkill);
        if (skillIcon != null && skillNameLab != null && skillLvLab != null)
        {
            skillIcon.spriteName = curdata.icon;
            skillLvLab.text = curNewEntourageInfo.CurAwakenStarNum.ToString();
            skillNameLab.text = passiveSkillRef.name;
        }
        if (curSkillDesLab != null && nextSkillDesLab != null)
        {
            curSkillDesLab.text = curdata.des;
            // Looks up the config one star higher. A null result hides the next-description label
            // and blanks its text, for example at the highest configured star.
            EntourageAwakenRef nextRef = ConfigMng.Instance.GetEntourageAwakenRef(this.curNewEntourageInfo.CurAwakenStarNum + 1, this.curNewEntourageInfo.Prof);  
            this.nextSkillDesLab.gameObject.SetActive(nextRef != null);
            nextSkillDesLab.text = nextRef != null ? nextRef.des : string.Empty;
        }
    }
}
