/*
 * Message 53619 consists only of a ushort-counted list of item_list entries. Each entry is
 * serialized inline by its own fromBinary or toBinary against the shared reader or writer.
 */
using System.Collections.Generic;
using st.net.NetBase;
// 副本通关后的奖励 53619
public class pt_copy_rewards_info_d173 : st.net.NetBase.Pt
{
	public List<item_list> item_list = new List<item_list>();
	public pt_copy_rewards_info_d173()
	{
		Id = 53619; 
	}

	public override st.net.NetBase.Pt createNew()
	{
		return new pt_copy_rewards_info_d173();
	}
 
    public override void fromBinary(byte[] binary)
    {
		reader = new ByteReader(binary);
		// The count is the very first value, because the payload has no fixed fields before the
		// list.
		ushort item_listLen = reader.Read_ushort();
		item_list = new List<item_list>();
		for (int i = 0; i < item_listLen; ++i)
		{
			item_list val = new item_list();
			val.fromBinary(reader);
			item_list.Add(val);
		}
    }

	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		ushort item_listLen = (ushort)item_list.Count;
		writer.write_short(item_listLen);
		for (int i = 0; i < item_listLen; ++i)
		{
			item_list val = item_list[i];
			val.toBinary(writer);
		}
		return writer.data;
	}
}
