/*
 * Lists the selected building's institute skills as pooled WarCollegeAttrStudyItem rows and shows
 * how many of one item the backpack holds. OnOpen runs both refreshes. After that, OnHomeInfoEvent
 * reruns the skill list and OnBackpackUpdate reruns the item count.
 */
using UnityEngine;
using System.Collections.Generic;

public class WarCollegeStudySubWnd : SubWnd 
{
    public UILabel itemCountLab;
    public UIGrid warStudyPoint;
    public WarCollegeAttrStudyItem singlePrefab;

    protected NewHomePlayInfo curinfo;
    protected List<WarCollegeAttrStudyItem> warStudyCollection = new List<WarCollegeAttrStudyItem>();
    
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.newhomePlayMng.OnHomeInfoEvent += RefreshAttrStudyInfo;
            GameCenter.inventoryMng.OnBackpackUpdate += RfreshItem;
        }
        else
        {
            GameCenter.newhomePlayMng.OnHomeInfoEvent -= RefreshAttrStudyInfo;
            GameCenter.inventoryMng.OnBackpackUpdate -= RfreshItem;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        RefreshAttrStudyInfo();
        RfreshItem();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    private void RfreshItem()
    {
        if (itemCountLab != null)
        {
            // Counts only backpack items of type 5939 and shows the total as text.
            itemCountLab.text = GameCenter.inventoryMng.GetNumberByType(5939).ToString();
        }
    }

    private void RefreshAttrStudyInfo()
    {
        // The selection is reread on every refresh, so a home info update that changes the
        // selected building redraws that building's skills.
        curinfo = GameCenter.newhomePlayMng.GetCurSelectInfo;

        for (int i = 0; i < warStudyCollection.Count; i++) 
        {
            warStudyCollection[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < curinfo.InstitueSkillList.Count; i++)
        {
            // The pool grows only when it is shorter than the skill list, and rows past the list
            // length stay hidden for reuse. For example, 3 pooled rows and 5 skills reuse rows 0–2
            // and create two new rows.
            if (warStudyCollection.Count <= i)
            {
                WarCollegeAttrStudyItem item = CreateNew();
                item.SetData(curinfo.InstitueSkillList[i]);
                warStudyCollection.Add(item);
            }
            else
            {
                warStudyCollection[i].gameObject.SetActive(true);

                warStudyCollection[i].SetData(curinfo.InstitueSkillList[i]);
            }
        }

        if (warStudyPoint != null)
        {
            warStudyPoint.Reposition();
        }
    }

    private WarCollegeAttrStudyItem CreateNew()
    {
        GameObject neww = null;
        neww = (GameObject)GameObject.Instantiate(singlePrefab.gameObject);
        neww.transform.parent = warStudyPoint.transform;
        neww.SetActive(true);
        neww.transform.localPosition = Vector3.zero;
        neww.transform.localScale = Vector3.one;

        // Adds the component when the prefab copy lacks it, so a script is always returned.
        WarCollegeAttrStudyItem script = neww.GetComponent<WarCollegeAttrStudyItem>();
        if (script == null)
        {
            script = neww.AddComponent<WarCollegeAttrStudyItem>();
        }

        return script;
    }
}
