/*
 * Shows one talent slot with its icon, current level, an upgrade red point and a lock cover, and
 * records the talent id in the talent manager when clicked. A slot is usable only when its layer
 * is open (passed in) and the awaken level reaches the talent's awaking requirement. The level
 * comes from the server skills list, and the red point compares that level's cost against the
 * inventory.
 */
using System;
using UnityEngine;

public class SingleTalentToggleItem : MonoBehaviour
{

    public UIToggle tog;//天赋toggle
    public UISprite talentIcon;//天赋icon
    public UILabel talentlv;//天赋level
    public GameObject talentRedpoint;//可升级红点
    public GameObject unLockTalent;//锁定覆盖
    public UILabel lockDesLab;//解锁条件Label

    protected int curLv;
    protected TalentConfigRef curData;
    protected TalentInfo curinfo;


    void Awake()
    {
        if(tog != null)
        {
            // The click is wired once in Awake, but curData is only set by
            // SetTalentToggleItemData, so the handler expects the slot to have been filled first.
            UIEventListener.Get(tog.gameObject).onClick = OnSelectToggle;
        }
    }

    /// <summary>
    /// The id is written into the manager's selection, which TalentAttrPanel.FillInfo reads back
    /// when it refreshes.
    /// </summary>
    private void OnSelectToggle(GameObject go)
    {
        GameCenter.talentMng.GetCurSelectTalentSkillId = curData.id;
    }

    public void SetTalentToggleItemData(int _talentid, bool IsOpen)
    {

        curData = ConfigMng.Instance.GetTalentConfigRefTable(_talentid);
        curinfo = GameCenter.talentMng.GetCurTalentInfo;

        bool isUnLock = curinfo.GetCurAwakenLv >= curData.awaking;

        if (talentIcon != null)
        {
            talentIcon.spriteName = curData.res;
        }
        // curLv is only looked up inside the label block below, so with no level label assigned
        // the red-point check works from level 0.
        curLv = 0;
        if (talentlv != null)
        {
            talentlv.gameObject.SetActive(IsOpen && isUnLock);
            // The level label shows the server skills list level, or 0 when the talent is not in it.
            talentlv.text = curLv.ToString();
            for (int i = 0; i < curinfo.GetCurSkillsList.Count; i++)
            {
                if (_talentid == curinfo.GetCurSkillsList[i].id)
                {
                    curLv = (int)curinfo.GetCurSkillsList[i].lv;
                    talentlv.text = curinfo.GetCurSkillsList[i].lv.ToString();
                    break;
                }
            }       
        }
        if (talentRedpoint != null)
        {
            // The row for the current level holds the item cost of raising it; for example,
            // needing 5 items with 3 owned leaves the red point off.
            TalentLvRef curLvRef = ConfigMng.Instance.GetTalentLvRefTable(curData.id, curLv);

            bool iSTalentItemCountEnough = curLvRef.talentnum.count <= (long)GameCenter.inventoryMng.GetNumberByID(curLvRef.talentnum.eid);

            bool IsMaxlvl = curLv >= ConfigMng.Instance.GetTalentTypeMaxLv(curData.id) ? true : false;

            talentRedpoint.SetActive(IsOpen && isUnLock && iSTalentItemCountEnough && !IsMaxlvl);
        }
        if (unLockTalent != null)
        {
            // The cover shows whenever either condition fails, which is the inverse of the level
            // label's visibility.
            unLockTalent.SetActive(!IsOpen || !isUnLock);
        }
        if (lockDesLab != null)
        {
            lockDesLab.text = ConfigMng.Instance.GetTextReplaceConfigRef(265).textReplace.Replace("#0#", curData.awaking.ToString());
        }
    }

    public SingleTalentToggleItem CreatNew(Transform _parent)
    {
        SingleTalentToggleItem newItem = (SingleTalentToggleItem)GameObject.Instantiate(this);
        newItem.transform.parent = _parent;
        newItem.transform.localPosition = Vector3.zero;
        newItem.transform.localScale = Vector3.one;
        return newItem;
    }
}
