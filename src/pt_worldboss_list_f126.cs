/*
 * Decodes and encodes the world boss list. Unlike the other messages, the payload starts directly
 * with a ushort count followed by that many worldboss_info entries.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_worldboss_list_f126 : Pt
{
	public List<worldboss_info> list = new List<worldboss_info>();
	
	public pt_worldboss_list_f126() { Id = 61734;}

	public override Pt createNew()
	{
		return new pt_worldboss_list_f126();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort list_count = reader.Read_ushort();
		// A count of zero leaves a new empty list.
		list = new List<worldboss_info>();
		for(int i = 0; i < list_count; i++)
		{
			st.net.NetBase.worldboss_info subData = new st.net.NetBase.worldboss_info();
			subData.fromBinary(reader);
			list.Add(subData);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// The count is cast to ushort, and the loop uses that same value, so header and entries
		// agree.
		ushort list_count = (ushort)list.Count;
		writer.write_short(list_count);
		for(int i = 0; i < list_count; i++)
		{
			st.net.NetBase.worldboss_info subData = list[i];
			subData.toBinary(writer);
		}
		return writer.data;
	}
}
