/*
 * Decodes and encodes the world boss damage ranking: a uint type, a ushort count, and that many
 * worldboss_damage_info entries. The entries share the message's reader or writer, so each one
 * picks up where the previous one stopped.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_worldboss_damage_rank_f128 : Pt
{
	public uint type;
	public List<worldboss_damage_info> list = new List<worldboss_damage_info>();
	
	public pt_worldboss_damage_rank_f128() { Id = 61736;}

	public override Pt createNew()
	{
		return new pt_worldboss_damage_rank_f128();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		type = reader.Read_uint();
		ushort list_count = reader.Read_ushort();
		// The list is replaced on decode, so an empty payload list leaves an empty list, not stale
		// data.
		list = new List<worldboss_damage_info>();
		for(int i = 0; i < list_count; i++)
		{
			st.net.NetBase.worldboss_damage_info subData = new st.net.NetBase.worldboss_damage_info();
			subData.fromBinary(reader);
			list.Add(subData);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(type);
		// The list is written after type, matching the read order in fromBinary.
		ushort list_count = (ushort)list.Count;
		writer.write_short(list_count);
		for(int i = 0; i < list_count; i++)
		{
			st.net.NetBase.worldboss_damage_info subData = list[i];
			subData.toBinary(writer);
		}
		return writer.data;
	}
}
