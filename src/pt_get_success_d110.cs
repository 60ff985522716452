/*
 * Carries a list of get_success_list records as a ushort count followed by each record. Both
 * methods use this layout, so either can read what the other writes.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_get_success_d110 : Pt
{
	public List<get_success_list> get_success_list = new List<get_success_list>();	// 成功列表

	public pt_get_success_d110()
	{
		base.Id = 53520;
	}
	
	public override Pt createNew()
	{
		return new pt_get_success_d110();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		// The count bounds the loop, so a zero count yields an empty list.
		ushort get_success_list_num = reader.Read_ushort();
		// A fresh list is built on each decode, so earlier contents are replaced, not appended to.
		get_success_list = new List<get_success_list>();
		for (int i = 0; i < get_success_list_num; i++)
		{
			get_success_list _get_success_list = new get_success_list();
			_get_success_list.fromBinary(reader);
			get_success_list.Add(_get_success_list);
		}
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		ushort get_success_list_num = (ushort)get_success_list.Count;
		writer.write_short(get_success_list_num);
		for (int i = 0; i < get_success_list_num; i++)
		{
			get_success_list _get_success_list = get_success_list[i];
			_get_success_list.toBinary(writer);
		}
		return writer.data;
	}
}
