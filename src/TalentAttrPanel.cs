/*
 * Detail panel for the talent currently selected in the talent manager, showing name, icon, level,
 * current and next-level descriptions, unlock condition, upgrade cost and an upgrade button. It
 * refreshes on enable and on every talent info event while active, and always rereads the selected
 * id, so the selection must be set before the panel is shown. The upgrade button only sends a
 * request; the new level appears when the manager raises its info event and FillInfo runs again.
 * StringFromat turns a level row's comma-separated numbers into the talent's description text.
 */
using System;
using UnityEngine;

public class TalentAttrPanel : MonoBehaviour
{

    public UIButton closeBtn;//关闭窗口
    public UISpriteEx skillIcon;//天赋类型icon
    public UILabel skillNameLab;//天赋类型名字
    public UILabel skillLvLab;//天赋类型界别
    public UILabel curSkillDes;//当前天赋描述
    public UILabel nextSkillDes;//下一级天赋描述
    public ItemUI item;//消耗
    public UILabel costNumLab;//消耗Label
    public UILabel lockNumLab;//解锁条件
    public UIButton upLvBtn;//升级按钮
    public GameObject unMaxLv;//不是已表演最大等级
    public GameObject maxLv;//已成长到表演最大等级

    protected int curTalentSkillId;
    protected TalentConfigRef curData;
    protected TalentInfo curinfo;
    protected int curLv;

    protected bool IsMaxLv;
    protected TalentLvRef curLvRef;//当前天赋Ref
    protected TalentLvRef nextLvRef;//下一级天赋Ref

    void Awake()
    {
        if (closeBtn != null)
        {
            // Closing just deactivates the panel, which triggers OnDisable and drops the event
            // subscription.
            UIEventListener.Get(closeBtn.gameObject).onClick = (GameObject a) =>
            {
                this.gameObject.SetActive(false);
                return;
            };
        }

        if(upLvBtn != null)
        {
            UIEventListener.Get(upLvBtn.gameObject).onClick = OnClickUpLv;
        }
    }

    private void OnEnable()
    {
        // Filling before subscribing keeps the panel current even if no event arrives while it is
        // open.
        FillInfo();
        GameCenter.talentMng.OnTalentInfoEvent += FillInfo;
    }

    private void OnDisable()
    {
        GameCenter.talentMng.OnTalentInfoEvent -= FillInfo;
    }

    private void OnClickUpLv(GameObject go)
    {
        GameCenter.talentMng.C2S_AskTalentUpSkill(curTalentSkillId);
    }

    private void FillInfo()
    {
        curTalentSkillId = GameCenter.talentMng.GetCurSelectTalentSkillId;
        curData = ConfigMng.Instance.GetTalentConfigRefTable(curTalentSkillId);
        curinfo = GameCenter.talentMng.GetCurTalentInfo;
        // The level is reset on each refresh, so a talent missing from the skills list shows level
        // 0 instead of keeping the previous talent's level.
        curLv = 0;

        if (skillIcon != null)
        {
            skillIcon.spriteName = curData.res;
        }
        if (skillNameLab != null)
        {
            skillNameLab.text = curData.name;
        }

        if (skillLvLab != null)
        {
            // The label stays hidden unless the talent is found in the skills list.
            skillLvLab.gameObject.SetActive(false);
            for (int i = 0; i < curinfo.GetCurSkillsList.Count; i++)
            {
                if (curTalentSkillId == curinfo.GetCurSkillsList[i].id)
                {
                    curLv = (int)curinfo.GetCurSkillsList[i].lv;
                    skillLvLab.gameObject.SetActive(true);
                    skillLvLab.text = curLv.ToString();
                    break;
                }
            }

        }

        // This is the same maximum-level check used for the toggle's red point.
        IsMaxLv = curLv >= ConfigMng.Instance.GetTalentTypeMaxLv(curData.id) ? true : false;

        curLvRef = ConfigMng.Instance.GetTalentLvRefTable(curData.id, curLv);
        // The next-level row is loaded even at max level, but its text is only used when IsMaxLv
        // is false.
        nextLvRef = ConfigMng.Instance.GetTalentLvRefTable(curData.id, curLv + 1);

        if (curSkillDes != null && nextSkillDes != null)
        {
            curSkillDes.text = StringFromat(curLvRef);
            if (IsMaxLv)
            {
                nextSkillDes.text = "Max";
            }
            else
            {
                nextSkillDes.text = StringFromat(nextLvRef);
            }
        }

        // Unlocking compares the awaken level with the talent's awaking requirement, as
        // SingleTalentToggleItem does.
        bool isUnLock = curinfo.GetCurAwakenLv >= curData.awaking;

        if (lockNumLab != null)
        {
            lockNumLab.gameObject.SetActive(!isUnLock);
            lockNumLab.text = ConfigMng.Instance.GetTextReplaceConfigRef(265).textReplace.Replace("#0#", curData.awaking.ToString());
        }

        // While the talent is locked, neither the upgrade area nor the max marker shows; only the
        // lock condition label remains.
        if(!isUnLock)
        {
            if(unMaxLv != null)
            {
                unMaxLv.SetActive(false);
            }
            if(maxLv != null)
            {
                maxLv.SetActive(false);
            }
        }
        else
        {
            // The cost shown comes from the current level's row, meaning the price of moving to
            // the next level, wrapped as a preview item for ItemUI.
            EquipmentInfo serverItemInfo = new EquipmentInfo(curLvRef.talentnum.eid, curLvRef.talentnum.count, EquipmentBelongTo.PREVIEW);
            if (item != null)
            {
                item.FillInfo(serverItemInfo);
            }

            if (costNumLab != null)
            {
                string color = null;
                // The owned count is compared as ulong, and the colour tag before "owned/needed"
                // depends on whether stock covers the cost; for example, 3 owned of 5 gives the
                // second tag and "3/5".
                if (GameCenter.inventoryMng.GetNumberByID(curLvRef.talentnum.eid) >= (ulong)curLvRef.talentnum.count)
                {
                    color = "[00FF5A" + "FF]";
                }
                else
                {
                    color = "[FF0000" + "FF]";
                }
                costNumLab.text = color + GameCenter.inventoryMng.GetNumberByID(curLvRef.talentnum.eid) + "/" + curLvRef.talentnum.count;
            }

            if(unMaxLv != null)
            {
                unMaxLv.SetActive(!IsMaxLv);
            }
            if(maxLv != null)
            {
                maxLv.SetActive(IsMaxLv);
            }
        } 
    }

    public string StringFromat(TalentLvRef _data)
    {
        // This depends on curData being set by FillInfo. Each comma-separated value in desnum
        // becomes one positional argument, so "10,20" fills {0} and {1} of des; more than five
        // values fall to the default and return null.
        string[] _talentDesNum = _data.desnum.Split(',');

        string data = null;

        switch(_talentDesNum.Length)
        {
            case 1:
                data = string.Format(curData.des,_talentDesNum[0]);
                break;
            case 2:
                data = string.Format(curData.des, _talentDesNum[0], _talentDesNum[1]);
                break;
            case 3:
                data = string.Format(curData.des, _talentDesNum[0], _talentDesNum[1], _talentDesNum[2]);
                break;
            case 4:
                data = string.Format(curData.des, _talentDesNum[0], _talentDesNum[1], _talentDesNum[2], _talentDesNum[3]);
                break;
            case 5:
                data = string.Format(curData.des, _talentDesNum[0], _talentDesNum[1], _talentDesNum[2], _talentDesNum[3], _talentDesNum[4]);
                break;
            default:
                break;
        }

        return data;

    }

}
