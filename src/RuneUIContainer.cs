/*
 * Shows the current skill's runes in a pooled list of RuneUI rows and tracks which one is
 * selected. RefreshItems fills the rows and selects the rune in use; a click on a row or its icon
 * button selects that row, and every selection is passed to OnSelectItemRuneEvent.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 当前技能（技能管理中选中的技能）的符文列表：每个符文一个RuneUI，点击时选中并通知界面
/// </summary>
public class RuneUIContainer : MonoBehaviour
{
    public UIGrid grid;
    public RuneUI runeUIPrefab;

    public Action<RuneUI> OnSelectItemRuneEvent;

    /// <summary>
    /// 当前选中的符文
    /// </summary>
    public RuneUI selectRuneUI = null;

    protected List<RuneUI> itemList = new List<RuneUI>();

    /// <param name="_runeList">符文id</param>
    /// <param name="_runeGet">已获得的符文id</param>
    /// <param name="_curRune">正在使用的符文id</param>
    public void RefreshItems(List<int> _runeList, List<int> _runeGet, int _curRune)
    {
        // Every row is checked against the skill manager's current skill for its level and in-use
        // state.
        SkillInfo skillInfo = GameCenter.skillMng.CurSkillInfo;
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].gameObject.SetActive(false);
        }
        RuneUI curRuneUI = null;
        for (int i = 0; i < _runeList.Count; i++)
        {
            if (itemList.Count <= i)
            {
                RuneUI item = Instantiate(runeUIPrefab) as RuneUI;
                item.transform.parent = grid != null ? grid.transform : transform;
                item.transform.localPosition = Vector3.zero;
                item.transform.localScale = Vector3.one;
                // Both the row and its icon button carry the row as the listener parameter, so
                // OnClickItem can find it from either object.
                UIEventListener.Get(item.gameObject).onClick = OnClickItem;
                UIEventListener.Get(item.gameObject).parameter = item;
                if (item.runeIconButton != null)
                {
                    UIEventListener.Get(item.runeIconButton.gameObject).onClick = OnClickItem;
                    UIEventListener.Get(item.runeIconButton.gameObject).parameter = item;
                }
                itemList.Add(item);
            }
            itemList[i].gameObject.SetActive(true);
            itemList[i].RefreshRuneInfo(new RuneInfo(_runeList[i], _runeGet.Contains(_runeList[i])), skillInfo);
            if (_runeList[i] == _curRune)
            {
                curRuneUI = itemList[i];
            }
        }
        if (grid != null)
        {
            grid.Reposition();
        }
        // If _curRune is not in _runeList, the selection, highlight and event stay as they were.
        if (curRuneUI != null)
        {
            SelectItem(curRuneUI);
        }
    }

    protected void OnClickItem(GameObject _go)
    {
        SelectItem(UIEventListener.Get(_go).parameter as RuneUI);
    }

    /// <summary>
    /// Sets the highlight on exactly the given row among all pooled rows, hidden ones included,
    /// then raises the event even if that row was already selected.
    /// </summary>
    protected void SelectItem(RuneUI _ui)
    {
        selectRuneUI = _ui;
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].SetSelected(itemList[i] == _ui);
        }
        if (OnSelectItemRuneEvent != null)
        {
            OnSelectItemRuneEvent(_ui);
        }
    }
}
