/*
 * Fills one attribute row of the home war college and sends the study request. SetData takes the
 * server entry, stores its skill id and reads the config rows for the current and next level. From
 * these it shows the icon, name, the building level needed while status is not 1, level against
 * the cap for the hall level, current value with the next-level gain, and two costs. At the top
 * level the study button is hidden and stduyMax is shown. curinfo is taken from the manager's
 * selection in Awake and supplies ServerceId for the request.
 */
using UnityEngine;
using st.net.NetBase;
using System;

public class WarCollegeAttrStudyItem : MonoBehaviour
{
    public UISprite attrIcon;
    public UILabel needBuildLevLab;
    public UILabel attrNameLab;
    public UILabel attrLev;
    public UILabel attrValue;
    public SingleCostItem topCostItem;
    public SingleCostItem bottomCostItem;
    public GameObject studyCollection;
    public UIButton studyBtn;
    public GameObject stduyMax;

    protected NewHomePlayInfo curinfo;

    /// <summary>
    /// Set in SetData and read by the click handler.
    /// </summary>
    protected int curAttrId;
    void Awake()
    {
        curinfo = GameCenter.newhomePlayMng.GetCurSelectInfo;
        if (studyBtn != null)
        {
            UIEventListener.Get(studyBtn.gameObject).onClick = OnClickUpAttr;
        }
    }

    private void OnClickUpAttr(GameObject go)
    {
        GameCenter.newhomePlayMng.C2S_AskUpAttrLev((ulong)curinfo.ServerceId, (ulong)curAttrId);
    }

    public void SetData(institue_skill_list _info)
    {
        if (_info == null)
            return;
        curAttrId = (int)_info.skill_id;
        WarFareAttributeUpgradeRef refnow = curinfo.GetSingleHomeWarfareAttributeUpgrade((int)_info.skill_id, (int)_info.skill_lev);
        WarFareAttributeUpgradeRef nextref = curinfo.GetSingleHomeWarfareAttributeUpgrade((int)_info.skill_id, (int)_info.skill_lev + 1);
        WarFareCollegeRef buildRef = ConfigMng.Instance.GetWarfareCollegeIdRef((int)_info.skill_id);
        if (refnow != null)
        {
            if (attrIcon != null)
            {
                attrIcon.spriteName = refnow.attributeicon;
            }
            if (needBuildLevLab != null)
            {
                // Shown only while status is not 1. studyCollection below is shown only when it is
                // 1, so the two never show together.
                needBuildLevLab.gameObject.SetActive(_info.status != 1);
                string str = ConfigMng.Instance.GetTextReplaceConfigRef(161).textReplace;
                if (buildRef != null)
                {
                    needBuildLevLab.text = str.Replace("#0#", "[b]" + buildRef.lev);
                }
            }
            if (attrNameLab != null)
            {
                attrNameLab.text = "[b]" + refnow.attributename;
            }
            if (attrLev != null)
            {
                WarFareCollegeRef ref1 = curinfo.GetSingleHomeWarfareCollege(curinfo.HomeLev);
                // Shows "level/cap", where the cap is the war-college row's limitlev for the
                // hall's current level, e.g. "3/10".
                attrLev.text = _info.skill_lev + "/" + ref1.limitlev;
            }
            if (attrValue != null)
            {
                int curbility = 0;
                if (nextref != null)
                {
                    // Gain = next value − current value, and 0 when there is no next row. For
                    // example, 120 and 150 show "120  +  30".
                    curbility = nextref.attributenum - refnow.attributenum;
                }
                attrValue.text = "[b]" + refnow.attributenum + "  +  [8EEF4AFF]" + curbility;
            }
            if (topCostItem != null)
            {
                // The coin cost goes into the top item and the needitem id and count into the
                // bottom.
                topCostItem.SetData(new ItemValue(1, refnow.coin));
            }
            if (bottomCostItem != null)
            {
                bottomCostItem.SetData(new ItemValue(refnow.needitem.eid, refnow.needitem.count));
            }
        }

        // The attribute's row count minus one is taken as its top level, e.g. 11 rows make
        // skill_lev 10 the maximum.
        int toalNum = ConfigMng.Instance.GetWarfareAttributeNum((int)_info.skill_id)-1;
        bool isMax = (toalNum == (int)_info.skill_lev);
        if (studyCollection != null)
        {
            studyCollection.SetActive(_info.status==1);
        }
        if (studyBtn != null)
        {
            studyBtn.gameObject.SetActive(!isMax);
        }
        if (stduyMax != null)
        {
            stduyMax.SetActive(isMax);
        }
    }
}
