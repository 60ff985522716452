/*
 * Message 41223 is only a ushort-counted list of create_usr_info records. fromBinary replaces
 * usr_list with a freshly built list, and toBinary writes the current count followed by each
 * record.
 */
using System.Collections.Generic;
using st.net.NetBase;
// 全部职业角色列表 41223
public class pt_create_usr_list_a107 : st.net.NetBase.Pt
{
	public List<create_usr_info> usr_list = new List<create_usr_info>();
	public pt_create_usr_list_a107()
	{
		Id = 41223; 
	}

	public override st.net.NetBase.Pt createNew()
	{
		return new pt_create_usr_list_a107();
	}
 
    public override void fromBinary(byte[] binary)
    {
		reader = new ByteReader(binary);
		// A count of 0 leaves usr_list empty and nothing further is read.
		ushort usr_listLen = reader.Read_ushort();
		usr_list = new List<create_usr_info>();
		for (int i = 0; i < usr_listLen; ++i)
		{
			create_usr_info val = new create_usr_info();
			val.fromBinary(reader);
			usr_list.Add(val);
		}
    }

	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		ushort usr_listLen = (ushort)usr_list.Count;
		writer.write_short(usr_listLen);
		for (int i = 0; i < usr_listLen; ++i)
		{
			create_usr_info val = usr_list[i];
			val.toBinary(writer);
		}
		return writer.data;
	}
}
