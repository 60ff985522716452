/*
 * Carries a rank position, a reward type and the list of item_list entries. Encoding writes the
 * two uints, a 16-bit count and each item in order. Decoding reads them back in the same order
 * into a freshly created list.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;
//服务端返回 d309--54025 pt_picked_gift_recharge_d309
public class pt_picked_gift_recharge_d309 : Pt
{	
	//名次
	public uint sort;
	//领取奖励类型(1大奖，2小奖)
	public uint type;
	//物品集
	public  List<item_list>  items = new  List<item_list> ();
	public pt_picked_gift_recharge_d309()
	{
		this.Id = 54025u;
	}
	public override Pt createNew()
    {
		return new pt_picked_gift_recharge_d309 ();
    }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		sort = reader.Read_uint();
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
		writer.write_int(sort);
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
