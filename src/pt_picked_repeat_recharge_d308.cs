/*
 * Carries a reward type and the item_list entries received, encoded as a uint, a 16-bit count and
 * each entry. Its byte layout is the same as the single recharge and login gift messages, so only
 * the constructor's Id separates them. A change to one layout does not carry over to the others.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;
//服务端返回 d308--54024 pt_picked_repeat_recharge_d308
public class pt_picked_repeat_recharge_d308 : Pt
{	
	//领取奖励类型
	public uint type;
	//物品集
	public  List<item_list>  items = new  List<item_list> ();
	public pt_picked_repeat_recharge_d308()
	{
		this.Id = 54024u;
	}
	public override Pt createNew()
    {
		return new pt_picked_repeat_recharge_d308 ();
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
