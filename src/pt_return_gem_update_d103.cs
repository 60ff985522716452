/*
 * Carries a ushort-counted list of gem_list entries in a field named like its element type.
 * fromBinary rebuilds the list entry by entry from the shared reader, and toBinary writes the
 * count and then each entry.
 */
using System.Collections.Generic;
using st.net.NetBase;


public class pt_return_gem_update_d103 : Pt {
	public List<gem_list> gem_list = new List<gem_list>();
	public pt_return_gem_update_d103()
	{
		Id = 53507;
	}
	public override Pt createNew()
	{
		return new pt_return_gem_update_d103();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort gem_list_count = reader.Read_ushort();
		gem_list = new List<gem_list>();
		for (int i = 0; i <gem_list_count; ++i) {
			gem_list _gem = new gem_list();
			_gem.fromBinary(reader);
			gem_list.Add(_gem);
		}
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		ushort gem_list_count = (ushort)gem_list.Count;
		writer.write_short(gem_list_count);
		for (int i = 0; i < gem_list_count; ++i) {
			gem_list _gem = gem_list[i];
			_gem.toBinary(writer);
		}
		return writer.data;
	}
}
