/*
 * Carries message 0xF144: an unsigned 64-bit pid, then a two-byte count and that many
 * entourage_info_list records of five 32-bit values each. Two records make a body of 8 + 2 + 40 =
 * 50 bytes.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 查看其他玩家时,该玩家的佣兵列表
/// </summary>
public class pt_usr_info_entourage_f144 : Pt
{
	public ulong pid;
	public List<entourage_info_list> entourage_list = new List<entourage_info_list>();

	public pt_usr_info_entourage_f144()
	{
		Id = 0xF144;
	}

	public override Pt createNew()
	{
		return new pt_usr_info_entourage_f144();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		this.pid = reader.Read_ulong();
		ushort entourage_list_count = reader.Read_ushort();
		// A count of zero leaves this freshly created list empty.
		this.entourage_list = new List<entourage_info_list>();
		for (int i = 0; i < entourage_list_count; i++)
		{
			entourage_info_list item = new entourage_info_list();
			item.fromBinary(reader);
			this.entourage_list.Add(item);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_long(this.pid);
		ushort entourage_list_count = (ushort)this.entourage_list.Count;
		writer.write_short(entourage_list_count);
		for (int i = 0; i < entourage_list_count; i++)
		{
			this.entourage_list[i].toBinary(writer);
		}
		return writer.data;
	}
}
