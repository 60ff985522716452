using UnityEngine;
using System;

/// <summary>
/// 技能列表中的一个技能：图标、名称、等级，可学习时显示红点；点击时选中
/// </summary>
public class SkillUI : MonoBehaviour
{
    public UISprite icon;
    public UILabel nameLab;
    public UILabel levLab;
    public GameObject redPoint;
    public GameObject selectObj;

    protected SkillInfo curSkillInfo;
    public SkillInfo CurSkillInfo
    {
        get { return curSkillInfo; }
    }

    public Action<SkillUI> OnClickItem;

    void Awake()
    {
        UIEventListener.Get(gameObject).onClick = (GameObject go) =>
        {
            if (OnClickItem != null)
            {
                OnClickItem(this);
            }
        };
    }

    public void FillInfo(SkillInfo _info)
    {
        curSkillInfo = _info;
        SkillMainConfigRef refData = ConfigMng.Instance.GetSkillMainConfigRef(_info.SkillID);
        if (icon != null && refData != null)
        {
            icon.spriteName = refData.skillIcon;
        }
        if (nameLab != null && refData != null)
        {
            nameLab.text = refData.skillName;
        }
        if (levLab != null)
        {
            levLab.text = _info.SkillLv.ToString();
        }
        if (redPoint != null)
        {
            redPoint.SetActive(_info.CanLearn);
        }
    }

    public void SetSelect(bool _select)
    {
        if (selectObj != null)
        {
            selectObj.SetActive(_select);
        }
    }
}
