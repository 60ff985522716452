/*
 * Shows one pooled SkillUI per entry of a skill dictionary and keeps one of them selected.
 * RefreshItems hides every pooled item, then walks the dictionary values in order, reusing or
 * instantiating an item per index, and selects the first item if nothing is selected yet. A click
 * on an item or on its icon button reaches OnClickItem. OnClickItem reads back the item stored as
 * the listener parameter and passes it to SelectItem, which highlights only that item and raises
 * OnSelectItemEvent.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 技能列表：每个技能一个SkillUI，点击时选中并通知界面
/// </summary>
public class SkillUIContainer : MonoBehaviour
{
    public UIGrid grid;
    public SkillUI skillUIPrefab;

    public Action<SkillUI> OnSelectItemEvent;

    protected List<SkillUI> itemList = new List<SkillUI>();
    protected SkillUI selectSkillUI = null;

    public void RefreshItems(Dictionary<int, SkillInfo> _skillDic)
    {
        // Items beyond the new count stay hidden. With 5 pooled items and 3 skills, items 3 and 4
        // remain inactive.
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].gameObject.SetActive(false);
        }
        int index = 0;
        foreach (SkillInfo info in _skillDic.Values)
        {
            if (itemList.Count <= index)
            {
                SkillUI item = Instantiate(skillUIPrefab) as SkillUI;
                item.transform.parent = grid != null ? grid.transform : transform;
                item.transform.localPosition = Vector3.zero;
                item.transform.localScale = Vector3.one;
                UIEventListener.Get(item.gameObject).onClick = OnClickItem;
                UIEventListener.Get(item.gameObject).parameter = item;
                if (item.skillIconButton != null)
                {
                    UIEventListener.Get(item.skillIconButton.gameObject).onClick = OnClickItem;
                    UIEventListener.Get(item.skillIconButton.gameObject).parameter = item;
                }
                itemList.Add(item);
            }
            itemList[index].gameObject.SetActive(true);
            itemList[index].Refresh(info, index);
            // Items are reused by index, so the highlight stays on whichever item object was
            // selected before, matched by reference.
            itemList[index].SetSelected(itemList[index] == selectSkillUI);
            index++;
        }
        if (grid != null)
        {
            grid.Reposition();
        }
        if (selectSkillUI == null && index > 0)
        {
            SelectItem(itemList[0]);
        }
    }

    protected void OnClickItem(GameObject _go)
    {
        SelectItem(UIEventListener.Get(_go).parameter as SkillUI);
    }

    protected void SelectItem(SkillUI _ui)
    {
        selectSkillUI = _ui;
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].SetSelected(itemList[i] == _ui);
        }
        if (OnSelectItemEvent != null)
        {
            OnSelectItemEvent(_ui);
        }
    }
}
