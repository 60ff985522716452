/*
 * Carries a reward type and an item list, encoded as one uint, then a 16-bit count, then each
 * item_list in order. fromBinary discards the old list and rebuilds it from the count, so a count
 * of zero leaves an empty list rather than null.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;
//服务端返回 d307--54023 pt_picked_single_recharge_d307
public class pt_picked_single_recharge_d307 : Pt
{	
	//领取奖励类型
	public uint type;
	//物品集
	public  List<item_list>  items = new  List<item_list> ();
	public pt_picked_single_recharge_d307()
	{
		this.Id = 54023u;
	}
	public override Pt createNew()
    {
		return new pt_picked_single_recharge_d307 ();
    }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		type = reader.Read_uint();
		//物品集
		ushort _items_Length = reader.Read_ushort();
		items = new List<item_list>();
		for (int i = 0; i < _items_Length; i++)
		{
			item_list info = new item_list();
			info.fromBinary(reader);
			this.items.Add(info);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(type);
		//物品集
		ushort _items_Length = (ushort)this.items.Count;
		writer.write_short(_items_Length);
		for (int i = 0; i < _items_Length; i++)
		{
			item_list info = this.items[i];
			info.toBinary(writer);
		}
		return writer.data;			
	}
}
