/*
 * Lists the title manager's level-up attribute values in a normal-layer window that is mutually
 * exclusive with others, with a close button that hides it. Refresh runs on each open and refills
 * pooled PropUpUI rows, cloning the baseProp template only when more rows are needed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TitleUpLevWnd : GUIBase
{
    public GameObject closeBtn;
    public PropUpUI baseProp;
    public UIGrid propGrid;

    protected List<PropUpUI> attrPropList = new List<PropUpUI>();  //属性列表

    void Awake()
    {
        layer = GUIZLayer.NORMALWINDOW;
        mutualExclusion = true;  //互斥
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = (obj) =>
            {
                GameCenter.uIMng.HideGUI(GUIType.TITLEUPLEV);
            };
        }
    }
    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    void Refresh()
    {
        List<ProperSinger> properList = GameCenter.titleMng.TitleUpLevProperList;

        //属性列表刷新
        for (int i = 0, max = attrPropList.Count; i < max; ++i)
            attrPropList[i].gameObject.SetActive(false);

        // Example: 2 pooled rows and 4 attributes refill rows 0-1 and clone rows 2-3; with 1
        // attribute, rows 1 and up stay hidden by the loop above.
        for (int i = 0, max = properList.Count; i < max; ++i)
        {
            if (attrPropList.Count > i)
            {
                attrPropList[i].FillInfo(properList[i],0);
            }
            else
            {
                GameObject go = UnityEngine.Object.Instantiate(baseProp.gameObject) as GameObject;
                go.transform.parent = propGrid.transform;
                PropUpUI prop = go.GetComponent<PropUpUI>();

                if (prop != null)
                {
                    prop.FillInfo(properList[i],0);
                    attrPropList.Add(prop);
                }
            }
            // Position, scale and active state are reset for reused and new rows alike, so each
            // row starts from grid-local defaults.
            attrPropList[i].transform.localPosition = Vector3.zero;
            attrPropList[i].transform.localScale = Vector3.one;
            attrPropList[i].gameObject.SetActive(true);
        }

        // repositionNow lets the grid lay out the rows on its next update rather than at once.
        if (propGrid != null)
            propGrid.repositionNow = true;
    }

}
