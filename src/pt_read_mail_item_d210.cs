/*
 * Carries a list of id_list entries for mails as a Read_ushort count followed by the entries. Each
 * entry is decoded from the same ByteReader, so the reader position advances through them in turn.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_read_mail_item_d210 : Pt
{
	public List<id_list> mails = new List<id_list>();
	public pt_read_mail_item_d210()
	{
		Id = 53776;
	}
	public override Pt createNew()
	{
		return new pt_read_mail_item_d210();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		var mails_size = reader.Read_ushort();
		this.mails = new List<id_list>();
		for(int index=0; index < mails_size; index++)
		{
			id_list item = new id_list();
			item.fromBinary(reader);
			this.mails.Add(item);
		}
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		ushort mails_size = (ushort)mails.Count;
		// An empty list writes just the zero count, and fromBinary then yields an empty list.
		writer.write_short(mails_size);
		for(int index = 0; index < mails_size; index++)
		{
			id_list item = mails[index];
			item.toBinary(writer);
		}
		return writer.data; 
	}
}
