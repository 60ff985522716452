/*
 * Lists attribute rows under a grid and reuses PropUpUI instances across calls: PrepareRows sizes
 * the pool, the caller fills rows by index, and Reposition lays out the active rows again. Rows
 * are created from propPrefab on demand, and this class only hides rows, never destroys them.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 属性列表：每条属性一个PropUpUI（由预制生成，按序复用）
/// </summary>
public class PropUpUIContainer : MonoBehaviour
{
    public UIGrid grid;
    public PropUpUI propPrefab;

    protected List<PropUpUI> propList = new List<PropUpUI>();

    /// <summary>
    /// _type 交给每条属性（见PropUpUI.FillInfo）
    /// </summary>
    public void AddProperty(List<ProperSinger> _list, int _type = 0)
    {
        PrepareRows(_list.Count);
        for (int i = 0; i < _list.Count; i++)
        {
            propList[i].FillInfo(_list[i], _type);
        }
        Reposition();
    }

    /// <summary>
    /// 值为文字的属性（valueOne当前，valueTwo提升后）
    /// </summary>
    public void AddPropertyWithString(List<ProperSinger> _list)
    {
        PrepareRows(_list.Count);
        for (int i = 0; i < _list.Count; i++)
        {
            // Rows show the text fields as given, so an empty valueTwo hides the upgraded label.
            propList[i].FillInfo(_list[i].tag, _list[i].valueOne, _list[i].valueTwo);
        }
        Reposition();
    }

    protected void PrepareRows(int _count)
    {
        // With five pooled rows and a count of three, rows 3 and 4 are hidden; with a count of
        // seven, two new rows are created below.
        for (int i = 0; i < propList.Count; i++)
        {
            propList[i].gameObject.SetActive(i < _count);
        }
        for (int i = propList.Count; i < _count; i++)
        {
            PropUpUI prop = Instantiate(propPrefab) as PropUpUI;
            prop.transform.parent = grid != null ? grid.transform : transform;
            prop.transform.localPosition = Vector3.zero;
            prop.transform.localScale = Vector3.one;
            prop.gameObject.SetActive(true);
            propList.Add(prop);
        }
    }

    protected void Reposition()
    {
        if (grid != null)
        {
            grid.Reposition();
        }
    }
}
