/*
 * A panel that lists a peak level's attribute rows, its gs value, its skill and its description.
 * Attribute rows are pooled in proList. Each fill hides all rows, creates prefab copies only when
 * the level has more attributes than the pool holds, and shows as many rows as it needs. The
 * one-argument SetShowUI shows a single level; the two-argument one pairs each current value with
 * the next level's value and shows "Max" where there is no next level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LegendaryUpShowUI : MonoBehaviour
{
    public UIButton closeBtn;
    public UIGrid proGrid;
    public SingleAttrItem proPrefab;
    public UILabel addGsLab;
    public UILabel skillName;
    public UISprite skillSp;
    public UILabel curdesLab;
    public UILabel desLab;
    public UILabel curskillDes;
    public UILabel skillDes;

    /// <summary>
    /// The pool only grows; entries past the current attribute count stay hidden.
    /// </summary>
    private List<SingleAttrItem> proList = new List<SingleAttrItem>();

    private void Awake()
    {
        if(closeBtn != null)
        {
            // The close button only deactivates the panel.
            UIEventListener.Get(closeBtn.gameObject).onClick = (GameObject a) => { gameObject.SetActive(false); };
        }
    }

    public void SetShowUI(LegendaryLevelRef _data)
    {
        if (_data != null)
        {
            if (addGsLab != null)
            {
                addGsLab.text = _data.gs.ToString();
            }

            for (int i = 0; i < proList.Count; i++)
            {
                if (proList[i] != null)
                {
                    proList[i].gameObject.SetActive(false);
                }
            }
            // Example: with a pool of 3 and a level with 5 attributes, two copies are created
            // under proGrid with zero position and unit scale, and all five rows are filled and
            // shown.
            for (int i = 0; i < _data.propList.Count; i++)
            {
                if (proList.Count <= i)
                {
                    SingleAttrItem go = Instantiate(proPrefab);
                    go.transform.parent = proGrid.transform;
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                    proList.Add(go);
                }
                if (proList[i] != null)
                {
                    // The third argument is 0 because this view has no next-level value.
                    ProperSinger ps = new ProperSinger(_data.propList[i].tag, _data.propList[i].value, 0);
                    proList[i].FillInfoSimple(ps);
                    proList[i].gameObject.SetActive(true);
                }

            }
            if (proGrid != null)
            {
                proGrid.Reposition();
            }

            // The skill fields keep their old text when the skill id has no config.
            SkillMainConfigRef dataRef = ConfigMng.Instance.GetSkillMainConfigRef(_data.skillId);
            if(dataRef != null)
            {
                if(skillName != null)
                {
                    skillName.text = dataRef.skillName;
                }
                if(skillSp != null)
                {
                    skillSp.spriteName = dataRef.skillIcon;
                }
                if(skillDes != null)
                {
                    skillDes.text = dataRef.skillDes;
                }
            }

            if (desLab != null)
            {
                desLab.text = _data.des;
            }
        }
    }

    /// <summary>
    /// _curdata is read for gs and props before any null check, so callers must pass a non-null
    /// current level.
    /// </summary>
    public void SetShowUI(LegendaryLevelRef _curdata, LegendaryLevelRef _nextdata)
    {
        if (addGsLab != null)
        {
            addGsLab.text = _curdata.gs.ToString();
        }

        for (int i = 0; i < proList.Count; i++)
        {
            if (proList[i] != null)
            {
                proList[i].gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < _curdata.propList.Count; i++)
        {
            if (proList.Count <= i)
            {
                SingleAttrItem go = Instantiate(proPrefab);
                go.transform.parent = proGrid.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                proList.Add(go);
            }
            if (proList[i] != null)
            {
                ProperSinger ps = null;
                if(_curdata != null && _nextdata != null)
                {
                    // The next value is read at the same index, so the next level's propList must
                    // be at least as long and in the same order.
                    ps = new ProperSinger(_curdata.propList[i].tag, _curdata.propList[i].value, _nextdata.propList[i].value);
                
                }
                else if(_curdata != null)
                {
                    ps = new ProperSinger(_curdata.propList[i].tag, _curdata.propList[i].value, 0);
                }
                
                proList[i].FillInfoSimple(ps);
                proList[i].gameObject.SetActive(true);
            }

        }
        if (proGrid != null)
        {
            proGrid.Reposition();
        }

        // nextPeakData is null at the top level, and skillDes then shows "Max".
        SkillMainConfigRef curPesakData = ConfigMng.Instance.GetSkillMainConfigRef(_curdata.skillId);
        SkillMainConfigRef nextPeakData = _nextdata != null ? ConfigMng.Instance.GetSkillMainConfigRef(_nextdata.skillId) : null;
        if (curPesakData != null)
        {
            if (skillName != null)
            {
                skillName.text = curPesakData.skillName;
            }
            if (skillSp != null)
            {
                skillSp.spriteName = curPesakData.skillIcon;
            }
            if (curskillDes != null && skillDes != null)
            {
                curskillDes.text = curPesakData != null ? curPesakData.skillDes : ConfigMng.Instance.GetTextReplaceConfigRef(275).textReplace;
                skillDes.text = nextPeakData != null ? nextPeakData.skillDes : "Max";
            }
        }

        // The descriptions follow the same rule: the next level's text, or "Max" when there is
        // none.
        if (curdesLab != null && desLab != null)
        {
            curdesLab.text = _curdata != null ? _curdata.des : ConfigMng.Instance.GetTextReplaceConfigRef(275).textReplace;
            desLab.text = _nextdata != null ? _nextdata.des : "Max";
        }
    }
}
