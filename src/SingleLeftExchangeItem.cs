/*
 * Shows one points-shop entry with a level 0 preview icon, its points cost and the item name. Its
 * exchange button passes this entry to the supplied callback unless the bag is full, in which case
 * client message 502 shows.
 */
using UnityEngine;
using System;

/// <summary>
/// 积分商店子条目
/// </summary>
public class SingleLeftExchangeItem : MonoBehaviour
{
    /// <summary> ui </summary>
    public ItemUI ui;
    /// <summary>  所需积分 </summary>
    public UILabel moneyLab;
    public UILabel nameLab;
    public UIButton exchangeBtn;

	
	/// <summary> 设置数据 </summary>
	public void SetData(st.net.NetBase.jifen_shop _data, Action<st.net.NetBase.jifen_shop> _callback)
	{
		// A null entry returns before any label or handler is touched.
		if ( _data == null )
		{
			return;
		}
		EquipmentInfo equipmentInfo = new EquipmentInfo( (int) _data.itemid, ( int ) _data.num, EquipmentBelongTo.PREVIEW, 0 );

        if (this.ui != null)
		{
            this.ui.FillInfo( equipmentInfo );
		}

		if ( moneyLab != null )
		{
			this.moneyLab.text = _data.need_jifen.ToString();
		}
		if ( this.nameLab != null )
		{
			this.nameLab.text = equipmentInfo.ItemName;
		}
		if ( this.exchangeBtn != null )
		{
			// Replaced on every SetData and captures this call's entry and callback, so a reused
			// row reports its latest entry.
			UIEventListener.Get( this.exchangeBtn.gameObject ).onClick = delegate(GameObject x)
			{
                if (!GameCenter.inventoryMng.IsBagFull)
                {
                    if (_callback != null)
                    {
                        _callback(_data);
                    }
                }
                else
                {
                    GameCenter.messageMng.AddClientMsg(502);
                }
				
			};
		}

	}
}
