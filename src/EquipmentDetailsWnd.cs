/*
 * Shows the details of one item set through CurEquipmentInfo before opening: icon, colour,
 * enhanced name, description, base GS, and the base and extra attribute text from GameHelper.
 * Action buttons appear only for items belonging to EQUIP. They open the slot-change tooltip or
 * hand the item to the strengthen window.
 */
using System.Text;
using UnityEngine;

public class EquipmentDetailsWnd : GUIBase
{
	public GameObject baseInfoGo;
    public GameObject equipInfoGo;

    public UISprite itemIcon;
    public UISprite itemQuality;
    public UILabel itemName;
    public UILabel itemDes;
    public UILabel itemGS;
    public UILabel itemBaseAttr;
    public UILabel itemExtraAttr;

    public GameObject btnChangeEquip;
    public GameObject btnStrength;

    public GameObject btnParentGo;

    public GameObject btnClose;

    protected EquipmentInfo curEquipmentInfo;
    public EquipmentInfo CurEquipmentInfo
    {
        get
        {
            return curEquipmentInfo;
        }
        set
        {
            if( curEquipmentInfo != value )
            {
                curEquipmentInfo = value;
            }
        }
    }

    protected void Awake()
    {
        layer = GUIZLayer.NORMALWINDOW;
        mutualExclusion = true;
        if( btnChangeEquip != null )
        {
            UIEventListener.Get(btnChangeEquip).onClick = ChangeEquip;
        }

        if( btnStrength != null )
        {
            UIEventListener.Get(btnStrength).onClick = StrengthEquip;
        }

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
    }

    /// <summary>
    /// CurEquipmentInfo is read without a null check, so it must be set before the window opens.
    /// </summary>
    private void Refresh()
    {
        if( equipInfoGo != null )
        {
            equipInfoGo.SetActive( CurEquipmentInfo.IsEquip );
        }
        StringBuilder sbName = new StringBuilder();
        
        // An enhanced item gets a "+LV " prefix, e.g. LV 3 and EquipLevel 40 give "+3 ", then the
        // coloured name, then "[-] LV40".
        if( CurEquipmentInfo.LV > 0 )
        {
            sbName.Append("+").Append( CurEquipmentInfo.LV ).Append(" ");
        }

        sbName.Append( CurEquipmentInfo.ItemStrColor + CurEquipmentInfo.ItemName + "[-] LV" + CurEquipmentInfo.EquipLevel);
        

        if( itemIcon != null )
        {
            itemIcon.spriteName = CurEquipmentInfo.IconName;
        }
        if( itemQuality != null )
        {
            itemQuality.color = CurEquipmentInfo.ItemColor;
        }
        if( itemName != null )
        {
            itemName.text = sbName.ToString();
        }
        if( itemDes != null )
        {
            itemDes.text = CurEquipmentInfo.Description;
        }
        if( itemGS != null )
        {
			itemGS.text = CurEquipmentInfo.BaseGS.ToString();
        }
		if(itemBaseAttr != null)
        {
			itemBaseAttr.text = GameHelper.GetBaseAttrText(CurEquipmentInfo);
        }
        if( itemExtraAttr != null )
        {
			itemExtraAttr.text = GameHelper.GetExtraAttrText(CurEquipmentInfo);
        }

        // Items whose BelongTo is anything other than EQUIP get no action buttons.
        if (btnParentGo != null )
        {
            btnParentGo.SetActive( CurEquipmentInfo.BelongTo == EquipmentBelongTo.EQUIP );
        }
    }

    private void ChangeEquip( GameObject go )
    {
        // Passes only the slot, so the change list is chosen by slot rather than by this item.
        ToolTipMng.ShowEquipChangeTooltip( CurEquipmentInfo.Slot, null);
    }

    private void StrengthEquip( GameObject go )
    {
        // CurSelectEquip is set before switching, because EquipmentStrengthWnd reads it in Refresh
        // when it opens.
        GameCenter.inventoryMng.CurSelectEquip = CurEquipmentInfo;
        GameCenter.uIMng.SwitchToUI(GUIType.STRENGTHEN, GUIType.MAINPLAYER_EQUIPMENT);
        ToolTipMng.CloseAllTooltip();
    }

    private void CloseWnd( GameObject go )
    {
        ToolTipMng.CloseAllTooltip();
    }
}
