/*
 * Carries a type value and a list of item_list entries. Both methods handle the type first, then a
 * 16-bit count, then each item. fromBinary replaces the list instead of adding to it.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;
//N31返回可获得的奖励道具ID d30b--54027
public class pt_picked_exchange_d30b : Pt
{	
	//类型
	public uint type;
	//物品集
	public  List<item_list>  items = new  List<item_list> ();
	public pt_picked_exchange_d30b()
	{
		this.Id = 54027u;
	}
	public override Pt createNew()
    {
		return new pt_picked_exchange_d30b ();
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
