/*
 * Reads and writes a message holding a list of pwd_red_list entries. The list goes out as a count
 * prefix followed by each entry, and every entry serializes itself in list order through the same
 * reader or writer.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_pwd_red_info_d259 : Pt
{
	public List<pwd_red_list> reds = new List<pwd_red_list>();
	public pt_pwd_red_info_d259()
	{
		Id = 53849;
	}
	public override Pt createNew()
	{
		return new pt_pwd_red_info_d259();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		var reds_size = reader.Read_ushort();
		// The list is replaced rather than cleared, so a list taken from this object earlier keeps
		// its old contents.
		this.reds = new List<pwd_red_list>();
		for(int index=0; index < reds_size; index++)
		{
			pwd_red_list item = new pwd_red_list();
			item.fromBinary(reader);
			this.reds.Add(item);
		}
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		ushort reds_size = (ushort)reds.Count;
		writer.write_short(reds_size);
		for(int index = 0; index < reds_size; index++)
		{
			pwd_red_list item = reds[index];
			item.toBinary(writer);
		}
		return writer.data; 
	}
}
