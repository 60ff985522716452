/*
 * Carries recent chat messages as a count-prefixed list of recent_chat_msg. Each element reads or
 * writes itself through the reader or writer this message created, so the element layout is
 * defined by that type.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_recent_chat_f119 : Pt
{
	public List<recent_chat_msg> msgs = new List<recent_chat_msg>();
	public pt_recent_chat_f119()
	{
		Id = 61721;
	}
	public override Pt createNew()
	{
		return new pt_recent_chat_f119();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		var msgs_size = reader.Read_ushort();
		this.msgs = new List<recent_chat_msg>();
		// A zero count skips the loop and leaves msgs empty.
		for(int index=0; index < msgs_size; index++)
		{
			recent_chat_msg item = new recent_chat_msg();
			item.fromBinary(reader);
			this.msgs.Add(item);
		}
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		ushort msgs_size = (ushort)msgs.Count;
		writer.write_short(msgs_size);
		for(int index = 0; index < msgs_size; index++)
		{
			recent_chat_msg item = msgs[index];
			item.toBinary(writer);
		}
		return writer.data; 
	}
}
