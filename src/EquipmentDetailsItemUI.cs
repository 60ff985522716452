/*
 * Shows one equipment card and its actions. Refresh fills icon, name, slot GS and the better
 * marker. It then rebuilds the attribute list as clones of the itemAttr label under attrGrid: the
 * base attribute line, an empty line, and a line for each non-zero EquOne to EquFour property. The
 * change and take-off buttons send requests for the item from the last Refresh. CreateNew clones a
 * card for list windows.
 */
using System.Text;
using UnityEngine;


public class EquipmentDetailsItemUI : MonoBehaviour
{

    public UISprite itemIcon;
    public UISprite itemQuality;
    public UILabel itemName;
    public UILabel itemDes;
    public UILabel itemGS;
    public UILabel itemAttr;
    public UISprite itemBetter;

    public GameObject btnChangeEquip;
    public GameObject btnTakeOffEquip;

    protected EquipmentInfo equipmentInfo;

    public UILabel baseAttr;
    public UIGrid attrGrid;

    protected void Awake()
    {
        if( btnChangeEquip != null )
        {
            UIEventListener.Get(btnChangeEquip).onClick = ChangeEquip;
        }
        if( btnTakeOffEquip != null )
        {
            UIEventListener.Get(btnTakeOffEquip).onClick = TakeOffEquip;
        }
    }

    public void Refresh( EquipmentInfo _equipmentInfo , bool ownerEquip )
    {
        if( _equipmentInfo == null )
        {
            return ;
        }

        // Old attribute labels are destroyed before new ones are cloned, so repeated Refresh calls
        // do not stack lines.
        if ( attrGrid != null )
        {
            NGUITools.DestroyChildren( attrGrid.transform );
        }

        equipmentInfo = _equipmentInfo;

        // ownerEquip true marks the worn item, whose change button is hidden.
        if( btnChangeEquip != null )
        {
            btnChangeEquip.SetActive( !ownerEquip );
        }

        if( itemIcon != null )
        {
            itemIcon.spriteName = _equipmentInfo.IconName;
        }
        if( itemName != null )
        {
            itemName.text = _equipmentInfo.ItemStrColor + _equipmentInfo.ItemName;
        }
        if( itemDes != null )
        {
            itemDes.text = _equipmentInfo.Description;
        }
        if( itemGS != null )
        {
            itemGS.text = _equipmentInfo.EquipSlotGs.ToString();
        }
        if( itemQuality != null )
        {
            itemQuality.color = _equipmentInfo.ItemColor;
        }
        if( itemBetter != null )
        {
            itemBetter.enabled = _equipmentInfo.IsBetterSlot;
        }
        
        GetAttrText( _equipmentInfo );

        // Property ids of 0 are skipped inside SetAttr, so fewer than four lines can appear.
        SetAttr( _equipmentInfo.EquOne );
        SetAttr( _equipmentInfo.EquTwo );
        SetAttr( _equipmentInfo.EquThree );
        SetAttr( _equipmentInfo.EquFour );

        if( baseAttr != null )
        {
            baseAttr.text = ConfigMng.Instance.GetAttributeTypeRef(_equipmentInfo.AttributePairList[0].tag).stats + _equipmentInfo.AttributePairList[0].value;
        }
        
        if ( attrGrid != null )
        {
            attrGrid.repositionNow = true;
        }
    }

    /// <summary>
    /// Adds one label of colour, stat name, ": +" and value, only when itemAttr exists, the id is
    /// non-zero and its config row is found.
    /// </summary>
    protected void SetAttr( int _attr )
    {
        if( itemAttr != null )
        {
            if( _attr != 0 )
            {
                RandPropRef randProp = ConfigMng.Instance.GetRandPropRef( _attr );
                if( randProp != null )
                {
                    StringBuilder tmpSB = new StringBuilder("[b]");
					UILabel tmp = CreateUilabel ();
						if (tmp != null) {
							ActorPropertyTag Propertytype = (ActorPropertyTag)randProp.propType;
							int PropertyVal = randProp.propVal;
							int PropertyQua = randProp.quality;

							tmpSB.Append (EquipmentInfo.ItemColorStr (PropertyQua))
						.Append (ConfigMng.Instance.GetAttributeTypeRef (Propertytype).stats)
						.Append (": +")
						.Append (PropertyVal);
							tmp.text = tmpSB.ToString ();
						}
                }
            }
        }
    }

    protected void GetAttrText(EquipmentInfo _equipInfo)
    {
        StringBuilder desc = new StringBuilder( "[b]" );

        // Writes only when a base attribute exists and is not AT_NULL; a second clone with empty
        // text follows the base line.
        if ( _equipInfo.AttributePairList.Count > 0 && _equipInfo.AttributePairList[0].tag != ActorPropertyTag.AT_NULL )
        {
            UILabel tmp = CreateUilabel();
            if( tmp != null )
            {
                tmp.text = desc.Append(ConfigMng.Instance.GetAttributeTypeRef(_equipInfo.AttributePairList[0].tag).stats)
                                        .Append(": +")
                                        .Append(_equipInfo.AttributePairList[0].value).ToString();  
                CreateUilabel().text = string.Empty;  
            }
        }
    }

    /// <summary>
    /// Clones itemAttr under attrGrid with zero position and unit scale, so attrGrid must be set
    /// whenever itemAttr is; returns null without itemAttr.
    /// </summary>
    protected UILabel CreateUilabel()
    {
        if( itemAttr != null )
        {
            UnityEngine.GameObject tmpGo = UnityEngine.Object.Instantiate(itemAttr.gameObject) as GameObject;

            if( tmpGo != null )
            {
                tmpGo.transform.parent = attrGrid.transform;
                tmpGo.transform.localPosition = Vector3.zero;
                tmpGo.transform.localScale = Vector3.one;
                tmpGo.SetActive( true );
                return tmpGo.GetComponent<UILabel>();
            }
        }
        return null;
    }

    private void ChangeEquip(GameObject go)
    {
        if( equipmentInfo != null )
        {
            EquipmentInfo tmpInfo = GameCenter.inventoryMng.GetEquipBySlot( equipmentInfo.Slot );
            // When the slot holds an item with LV above 0, a replace request is sent; an empty
            // slot or LV 0 sends a use request. Tooltips close either way.
            if (tmpInfo != null && tmpInfo.LV > 0 )
            {
                GameCenter.inventoryMng.C2S_ReplaceItem(equipmentInfo);
            }
            else
            {
                GameCenter.inventoryMng.C2S_UseItem(equipmentInfo);
            }
            ToolTipMng.CloseAllTooltip();
        }
    }

    private void TakeOffEquip(GameObject go)
    {
        if( equipmentInfo != null )
        {
            GameCenter.inventoryMng.C2S_TakeOff(equipmentInfo.InstanceID);
        }
    }

    /// <summary>
    /// Clones _copy under _parent with zero position and unit scale; the caller activates and fills
    /// it.
    /// </summary>
    public static EquipmentDetailsItemUI CreateNew(Transform _parent , GameObject _copy )
    {
        GameObject tmpGo = UnityEngine.Object.Instantiate(_copy) as GameObject;
        if( tmpGo != null )
        {
            tmpGo.transform.parent = _parent;
            tmpGo.transform.localPosition = UnityEngine.Vector3.zero;
            tmpGo.transform.localScale = UnityEngine.Vector3.one;

            return tmpGo.GetComponent<EquipmentDetailsItemUI>();
        }
        return null;
    }

}
