/*
 * Carries a list of get_success_list records. Both methods prefix the list with its count and then
 * hand the shared reader or writer to each element's own fromBinary or toBinary.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_receive_rewards_succeed_d121 : Pt
{
	public List<get_success_list> get_success_list = new List<get_success_list>();
	public pt_receive_rewards_succeed_d121()
	{
		Id = 53537;
	}
	public override Pt createNew()
	{
		return new pt_receive_rewards_succeed_d121();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		var get_success_list_size = reader.Read_ushort();
		this.get_success_list = new List<get_success_list>();
		for(int index=0; index < get_success_list_size; index++)
		{
			get_success_list item = new get_success_list();
			item.fromBinary(reader);
			this.get_success_list.Add(item);
		}
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// The count is cast to ushort without a check: with 70000 entries it becomes 4464, and
		// only the first 4464 entries are written.
		ushort get_success_list_size = (ushort)get_success_list.Count;
		writer.write_short(get_success_list_size);
		for(int index = 0; index < get_success_list_size; index++)
		{
			get_success_list item = get_success_list[index];
			item.toBinary(writer);
		}
		return writer.data; 
	}
}
