/*
 * Carries a login gift type and its item list as one uint, a 16-bit count and that many item_list
 * entries. The byte layout matches the other item-list messages here and differs from them only in
 * the Id its constructor sets.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;
//N31返回登录玩家礼包类型和物品集
public class pt_picked_loginact_d30d : Pt
{	
	//类型
	public uint type;
	//物品集
	public  List<item_list>  items = new  List<item_list> ();
	public pt_picked_loginact_d30d()
	{
		this.Id = 54029u;
	}
	public override Pt createNew()
    {
		return new pt_picked_loginact_d30d ();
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
