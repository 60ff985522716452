/*
 * Holds a ranking for packet 0xD40E. The body is the ranking type, the player's own rank, then a
 * ushort count and that many rank_info records.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_rank_list_d40e : Pt
{
	public uint type;
	public uint my_rank;
	public List<rank_info> list = new List<rank_info>();

	public pt_rank_list_d40e()
	{
		Id = 0xD40E;
	}

	public override Pt createNew()
	{
		return new pt_rank_list_d40e();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		this.type = reader.Read_uint();
		this.my_rank = reader.Read_uint();
		ushort list_count = reader.Read_ushort();
		this.list = new List<rank_info>();
		for (int i = 0; i < list_count; i++)
		{
			rank_info list_item = new rank_info();
			// Each rank_info is handed the same reader, which at this point is already past type,
			// my_rank and the count.
			list_item.fromBinary(reader);
			this.list.Add(list_item);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(this.type);
		writer.write_int(this.my_rank);
		ushort list_count = (ushort)this.list.Count;
		writer.write_short(list_count);
		for (int i = 0; i < list_count; i++)
		{
			this.list[i].toBinary(writer);
		}
		return writer.data;
	}
}
