/*
 * Carries recharge data as a count-prefixed list of recharge_list entries. toBinary builds a fresh
 * ByteWriter on each call and returns its data, and fromBinary replaces datas entirely.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_recharge_data_d233 : Pt
{
	public List<recharge_list> datas = new List<recharge_list>();
	public pt_recharge_data_d233()
	{
		Id = 53811;
	}
	public override Pt createNew()
	{
		return new pt_recharge_data_d233();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		// The count comes first, before any element bytes, matching the write order in toBinary.
		var datas_size = reader.Read_ushort();
		this.datas = new List<recharge_list>();
		for(int index=0; index < datas_size; index++)
		{
			recharge_list item = new recharge_list();
			item.fromBinary(reader);
			this.datas.Add(item);
		}
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		ushort datas_size = (ushort)datas.Count;
		writer.write_short(datas_size);
		for(int index = 0; index < datas_size; index++)
		{
			recharge_list item = datas[index];
			item.toBinary(writer);
		}
		return writer.data; 
	}
}
