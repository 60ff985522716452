/*
 * Lists the equipment that can go into one slot. The worn item is shown in curEquipUI, and each
 * candidate from inventoryMng is shown in a pooled clone of that same item UI. CurEquipSlot must
 * be set before the window opens, because OnOpen reads it. The list is rebuilt on every
 * OnEquipUpdate while events are bound.
 */
using System.Collections.Generic;
using UnityEngine;


public class EquipmentChangeWnd : GUIBase
{
    public GameObject btnClose;

    public GameObject noTargetEquipGo;
    public GameObject noEquipListGo;
    public EquipmentDetailsItemUI curEquipUI;
    public UIScrollView scrollView;
    public UIGrid grid;

    protected EquipSlot curEquipSlot;
    public EquipSlot CurEquipSlot
    {
        get { return curEquipSlot; }
        set
        {
            if( curEquipSlot != value )
            {
                curEquipSlot = value;
            }
        }
    }

    protected List<EquipmentDetailsItemUI> equipItems = new List<EquipmentDetailsItemUI>(); 

    protected void Awake()
    {
        layer = GUIZLayer.NORMALWINDOW;
        mutualExclusion = true;

        if( btnClose != null )
        {
            UIEventListener.Get(btnClose).onClick = CloseWnd;
        }
    }
    
    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
    }

    protected override void HandEvent(bool _bind )
    {
        base.HandEvent(_bind);
        if( _bind )
        {
            GameCenter.inventoryMng.OnEquipUpdate += Refresh;
        }
        else
        {
            GameCenter.inventoryMng.OnEquipUpdate -= Refresh;
        }
    }

    /// <summary>
    /// The worn item is looked up by slot; when there is none, curEquipUI is hidden and the
    /// placeholder is shown.
    /// </summary>
    private void Refresh()
    {
        EquipmentInfo info = GameCenter.inventoryMng.EquipDictionary.ContainsKey(CurEquipSlot)?GameCenter.inventoryMng.EquipDictionary[CurEquipSlot]:null;
        if( curEquipUI != null )
        {
            curEquipUI.gameObject.SetActive( info != null );
            curEquipUI.Refresh( info , true);
        }
        if( noTargetEquipGo != null )
        {
            noTargetEquipGo.SetActive( info == null );
        }

        // All pooled rows are hidden first, so rows left from a longer earlier list stay hidden;
        // rows are reused by index and never destroyed.
        for( int i = 0 , count = equipItems.Count ; i < count; i++ )
        {
            if( equipItems[i] != null )
            {
                equipItems[i].gameObject.SetActive(false);
            }
        }

        List<EquipmentInfo> tmpList = GameCenter.inventoryMng.GetEquipListBySlot(CurEquipSlot);

        if( noEquipListGo != null )
        {
            noEquipListGo.SetActive( tmpList.Count < 1 );
        }
        if( tmpList.Count < 1 )
        {
            return;
        }

        for (int i = 0, count = tmpList.Count; i < count; i++)
        {
            EquipmentDetailsItemUI item = null;
            if( equipItems.Count > i )
            {
                item = equipItems[i];
            }
            else
            {
                // A row is cloned from curEquipUI only when the list outgrows the pool, e.g. a
                // pool of 3 and 5 candidates clones two.
                item = EquipmentDetailsItemUI.CreateNew(grid.transform, curEquipUI.gameObject);
                equipItems.Add( item );
            }
            item.gameObject.SetActive(true);
            item.Refresh( tmpList[i] , false);
        }

        // The scroll resets to its start and the grid lays out its active rows again.
        if( scrollView != null )
        {
            scrollView.SetDragAmount( 0 , 0 , false );
        }
        if( grid != null )
        {
            grid.repositionNow = true;
        }
    }

    private void CloseWnd( GameObject go )
    {
        ToolTipMng.CloseAllTooltip();
    }
}
