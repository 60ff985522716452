/*
 * Message 54281 holds the player's rank followed by a ushort-counted list of consume_rank_list
 * rows. Each row encodes itself inline through the shared reader or writer.
 */
using System.Collections.Generic;
using st.net.NetBase;
// 消费排行榜信息 54281
public class pt_consume_rank_info_d409 : st.net.NetBase.Pt
{
	public uint rank;
	public List<consume_rank_list> consume_rank_list = new List<consume_rank_list>();
	public pt_consume_rank_info_d409()
	{
		Id = 54281; 
	}

	public override st.net.NetBase.Pt createNew()
	{
		return new pt_consume_rank_info_d409();
	}
 
    public override void fromBinary(byte[] binary)
    {
		reader = new ByteReader(binary);
		rank = reader.Read_uint();
		// An empty ranking arrives as a count of 0 with no rows after it, which leaves
		// consume_rank_list as a new empty list.
		ushort consume_rank_listLen = reader.Read_ushort();
		consume_rank_list = new List<consume_rank_list>();
		for (int i = 0; i < consume_rank_listLen; ++i)
		{
			consume_rank_list val = new consume_rank_list();
			val.fromBinary(reader);
			consume_rank_list.Add(val);
		}
    }

	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(rank);
		ushort consume_rank_listLen = (ushort)consume_rank_list.Count;
		writer.write_short(consume_rank_listLen);
		for (int i = 0; i < consume_rank_listLen; ++i)
		{
			consume_rank_list val = consume_rank_list[i];
			val.toBinary(writer);
		}
		return writer.data;
	}
}
