/*
 * Holds a skill list for packet 0xD00A. The body is a ushort count followed by that many
 * normal_skill_list records, each reading or writing its own fields through the reader or writer
 * it is handed.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_skill_list_d00a : Pt
{
	public List<normal_skill_list> skill_list = new List<normal_skill_list>();

	public pt_skill_list_d00a()
	{
		Id = 0xD00A;
	}

	public override Pt createNew()
	{
		return new pt_skill_list_d00a();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort skill_list_count = reader.Read_ushort();
		// Decoding builds a new list, so an instance reused for a second packet holds only the
		// latest skills.
		this.skill_list = new List<normal_skill_list>();
		for (int i = 0; i < skill_list_count; i++)
		{
			normal_skill_list skill_list_item = new normal_skill_list();
			skill_list_item.fromBinary(reader);
			this.skill_list.Add(skill_list_item);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// The count prefix is a ushort and is also the loop bound, so at most 65535 skills are
		// written.
		ushort skill_list_count = (ushort)this.skill_list.Count;
		writer.write_short(skill_list_count);
		for (int i = 0; i < skill_list_count; i++)
		{
			this.skill_list[i].toBinary(writer);
		}
		return writer.data;
	}
}
