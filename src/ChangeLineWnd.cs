/*
 * Window that lists server lines, lets the player pick one and asks to move to it. Awake wires the
 * close and confirm buttons. HandEvent subscribes Refresh to the line manager's update event, so
 * each update rebuilds the rows from the manager's list. Clicking a row stores its info in curDate
 * through RefreshLineItem, which shows the confirm button. Confirming sends the selected line id
 * to the manager, and closing clears the selection.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ChangeLineWnd : SubWnd
{


    #region 定义


   
    public GameObject closeBtn;
    public GameObject sureBtn;
    public UIGrid grid;
    
    
    /// <summary>
    /// The selected line; null means nothing is picked, and Refresh and RefreshLineItem then hide
    /// the confirm button.
    /// </summary>
    protected ChangeLineInfo  curDate;
    
    //创建完成的条目列表
    private Dictionary<int, ChangeLineUI> allItems = new Dictionary<int, ChangeLineUI>();
   
    #endregion

    #region 初始化
   
    private void Awake()
    {
        //添加界面内按钮事件
        UIEventListener.Get(closeBtn.gameObject).onClick = OnClickClose;
        UIEventListener.Get(sureBtn.gameObject).onClick = OnClickSure;      
    }

    protected override void OnOpen()
    {
        base.OnOpen();
       
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    #endregion

    #region 事件


    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {          
            GameCenter.changeLineMng.OnLineInfoUpdate += Refresh;      
        }
        else
        {          
            GameCenter.changeLineMng.OnLineInfoUpdate -= Refresh;        
        }
    }

    private void OnClickClose(GameObject _obj)
    {
        curDate = null;
        CloseUI();
    }

    /// <summary>
    /// 请求切换线路
    /// </summary>
    /// <param name="_obj"></param>
    private void OnClickSure(GameObject _obj)
    {                
        if (curDate != null)
        {           
            // Nothing is sent when no row has been picked.
            GameCenter.changeLineMng.C2S_RequestFlyLine((int)curDate.LineID);            
        }              
    }

    /// <summary>
    /// 刷新
    /// </summary>
    private void Refresh()
    {          
        HideItems();      
        // Sort works in place, so the manager's own list is reordered as well.
        GameCenter.changeLineMng.lineInfoList.Sort(LineComparer.Instance);
        List<ChangeLineInfo>  lifeList =GameCenter.changeLineMng.lineInfoList;
        for (int i = 0; i < lifeList.Count; i++)
        {
            // Rows are keyed by list index and reused. With 3 lines after an earlier 5, rows 0 to
            // 2 are refilled and shown, while rows 3 and 4 stay hidden from HideItems.
            if (!allItems.ContainsKey(i))
            {
                ChangeLineUI line = ChangeLineUI.CreateNew(lifeList[i], grid.transform, RefreshLineItem);
                allItems.Add(i, line);
            }
            else
            {                
                allItems[i].SetData(lifeList[i], RefreshLineItem);
                allItems[i].gameObject.SetActive(true);   
            }
        }      
        if (grid != null)
        {
            grid.Reposition();
        }
        
        if (curDate != null)
        {
            sureBtn.SetActive(true);
        }
        else
        {
            sureBtn.SetActive(false);
        }
    }
    public void RefreshLineItem(GameObject go)
    {
        // The row's click parameter, set in ChangeLineUI.SetData, carries its ChangeLineInfo.
        ChangeLineInfo line = UIEventListener.Get(go).parameter as ChangeLineInfo;
        curDate = line;
        if (curDate != null)
        {
            sureBtn.SetActive(true);
        }
        else
        {
            sureBtn.SetActive(false);
        }
    }
    /// <summary>
    /// 隐藏列表
    /// </summary>
    private void HideItems()
    {
        // Looking up by index works because Refresh only adds keys 0, 1, 2 and onward in order.
        for (int i = 0; i < allItems.Count; i++)
        {
            if (allItems [i] != null)
            {
                allItems[i].gameObject.SetActive(false);
            }   
        }
    }

   

    #endregion
}
