/*
 * Fills one row of an equipment-training list from an EquipmentInfo and sends the training request
 * when its button is clicked. Awake wires the button and keeps the discount info. Refresh writes
 * icon, name, training GS and level, and builds two label texts, one of attribute names and one of
 * their values, line by line. It shows a diamond or training-value cost icon by TrainCostType and,
 * while a type 1 discount runs, a struck-through normal price. TrainingEquip uses the item and
 * trainType stored by the last Refresh.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;


public class EquipTrainingItemUI : MonoBehaviour 
{
    public UISprite itemIcon;
    public UISprite itemQuality;
    public UILabel itemName;
    public UILabel itemDes;
    public UILabel itemGS;
    public UILabel itemAttr;
    public UILabel itemAttrValue;
    public UILabel itemTrainingValue;
    public UILabel normalPrice;
    public UISprite itemBetter;

    public GameObject itemProfDisable;
    public UILabel  itemLev;

    public GameObject btnTrainingEquip;

    protected EquipmentInfo equipmentInfo;

    public GameObject eqEffect;
    public UISprite costDiamond;
    public UISprite costTrainValue;

	protected SystemDiscountInfo curSystemDiscountInfo;

    protected int trainType;

    /// <summary>
    /// The discount info is read only here, so every later Refresh uses this same reference.
    /// </summary>
    protected void Awake()
    {
		curSystemDiscountInfo = GameCenter.rechargeRewardMng.CurSystemDiscountInfo;

        if( btnTrainingEquip != null )
        {
            UIEventListener.Get(btnTrainingEquip).onClick = TrainingEquip;
        }
    }

    public void Refresh( EquipmentInfo _equipmentInfo , int _trainType)
    {
        // trainType is stored before the null check, so a null item still changes the request type
        // while the previous equipmentInfo stays.
        trainType = _trainType;
        if( _equipmentInfo == null )
        {
            return ;
        }

        equipmentInfo = _equipmentInfo;

        if( eqEffect != null )
        {
            eqEffect.SetActive( _equipmentInfo.Quality == 7 );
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
            itemGS.text = _equipmentInfo.EquipSlotTrainGs.ToString();
        }
        if( itemQuality != null )
        {
            itemQuality.color = _equipmentInfo.ItemColor;
        }
        if( itemBetter != null )
        {
            itemBetter.enabled = _equipmentInfo.IsBetterTrainSlot;
        }
        if( itemProfDisable != null )
        {
            itemProfDisable.SetActive( !InventoryUtility.CheckClass(_equipmentInfo,GameCenter.mainPlayerMng.MainPlayerInfo.Prof) );
        }

        if( itemLev != null )
        {
            itemLev.text = _equipmentInfo.EquipLevel.ToString();
        }

        // desc and value get one line per attribute so the name and value labels stay aligned row
        // by row; the first line is the base attribute read from AttributePairList[0], which must
        // hold an entry.
        StringBuilder desc = new StringBuilder("[b]");

        StringBuilder value = new StringBuilder("[b]");

        desc.Append( ConfigMng.Instance.GetAttributeTypeRef(_equipmentInfo.AttributePairList[0].tag).stats ).Append(":[-]\n");
        value.Append("+").Append(_equipmentInfo.AttributePairList[0].value).Append("[-]\n");

        // Each TrainProperty id adds a line through GetAttrText, and ids of 0 add none.
        for( int i = 0 , max = _equipmentInfo.TrainProperty.Count ; i < max ; i++ )
        {
            GetAttrText(_equipmentInfo.TrainProperty[i], ref desc, ref value);
        }

        if ( itemAttr != null )
        {
            itemAttr.text = desc.ToString();
        }
        if ( itemAttrValue != null )
        {
            itemAttrValue.text = value.ToString();
        }

        // TrainCostType 2 shows the diamond icon; any other value shows the training-value icon.
        // The normal price starts hidden and only the discount check below shows it.
        if ( costDiamond != null)
        {
            costDiamond.gameObject.SetActive(_equipmentInfo.TrainCostType == 2); 
        }
        if ( costTrainValue != null)
        {
            costTrainValue.gameObject.SetActive(_equipmentInfo.TrainCostType != 2);
        }
        if ( normalPrice != null)
        {
            normalPrice.gameObject.SetActive( false );
        }
		if( itemTrainingValue != null )
		{
			itemTrainingValue.text = _equipmentInfo.TrainCost.ToString();
			
		}

        // A discount counts as running when HasStart is non-zero and at least one list entry has
        // type 1 with a discount above 0; the first match ends the search.
        bool isStarted = false;
		if(curSystemDiscountInfo != null && curSystemDiscountInfo.HasStart != 0)
		{
			for(int i = 0; i < curSystemDiscountInfo.SystemDiscountList.Count; i++)
			{
				if(curSystemDiscountInfo.SystemDiscountList[i].discount > 0 && curSystemDiscountInfo.SystemDiscountList[i].type == 1)
				{
					isStarted = true;
					break;
				}
			}
		}

		// While discounted, normalPrice shows the para 1062 text followed by QuickBuy for diamond
		// cost or TrainingPrice otherwise, and [s] strikes it through in NGUI markup.
		if(isStarted && normalPrice != null)
		{
			if(_equipmentInfo.TrainCostType ==2)
			{ // 钻石
				normalPrice.text = "[s]" + ConfigMng.Instance.GetParaRef(1062).des + _equipmentInfo.QuickBuy;
			}else
			{ // 训练值
				normalPrice.text = "[s]" + ConfigMng.Instance.GetParaRef(1062).des + _equipmentInfo.TrainingPrice;
			}
			normalPrice.gameObject.SetActive( true );
		}
		
    }

    /// <summary>
    /// Returns false only when the slot list holds an entry with the same EID that inventoryMng
    /// rates better than the worn item and whose EquipSlotGs is above this item's; otherwise true,
    /// including for an empty list.
    /// </summary>
    protected bool isBetter( EquipmentInfo _eq )
    {
        List<EquipmentInfo> tmpList = GameCenter.inventoryMng.GetEquipListBySlot(_eq.Slot);
        for( int i = 0 ; i < tmpList.Count ; i++ )
        {
            if( tmpList[i].EID == _eq.EID && GameCenter.inventoryMng.IsThisEquipBetterThanUse(tmpList[i]) && tmpList[i].EquipSlotGs > _eq.EquipSlotGs )
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Looks up the random-property row for _att and appends its stat name to _desc and +value to
    /// _value, both coloured by the row's quality.
    /// </summary>
    protected void GetAttrText(int _att, ref StringBuilder _desc, ref StringBuilder _value)
    {
        if( _att != 0 )
        {
            ActorPropertyTag Propertytype = (ActorPropertyTag)ConfigMng.Instance.GetRandPropRef(_att).propType;
            int PropertyVal = ConfigMng.Instance.GetRandPropRef(_att).propVal;
            int PropertyQua = ConfigMng.Instance.GetRandPropRef(_att).quality;

            _desc.Append( EquipmentInfo.ItemColorStr(PropertyQua) ).Append(ConfigMng.Instance.GetAttributeTypeRef(Propertytype).stats).Append(":[-]\n");
            _value.Append( EquipmentInfo.ItemColorStr(PropertyQua) ).Append("+").Append(PropertyVal).Append("[-]\n");
        }
		
		
    }

    private void TrainingEquip( GameObject go )
    {
        if( equipmentInfo != null )
        {
			// With diamond cost and a balance below TrainCost, shows client message 137, whose
			// confirm callback opens the recharge page, and returns without sending.
			if (equipmentInfo.TrainCostType == 2 && GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount < (ulong)equipmentInfo.TrainCost)
			{
				GameCenter.messageMng.AddClientMsg(137, delegate(object[] objs){
					
					GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE ,GUIType.NONE);
				}, delegate(object[] objs){ 
				});
				return;
			}
            GameCenter.inventoryMng.C2S_ReqTrainingEquip(trainType);
        }
    }

}
