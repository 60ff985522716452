/*
 * Carries a ushort-counted list of r_skin entries, the same element type used at the end of the
 * ride info message, read and written one after another through the shared reader or writer.
 */
using System.Collections.Generic;
using st.net.NetBase;


public class pt_ret_skin_list_e113 : Pt {
	public List<r_skin> skins = new List<r_skin>();
	public pt_ret_skin_list_e113()
	{
		Id = 57619;
	}
	public override Pt createNew()
	{
		return new pt_ret_skin_list_e113();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort skins_count = reader.Read_ushort();
		// The list is rebuilt on each decode, so skins from earlier decodes are dropped.
		skins = new List<r_skin>();
		for (int i = 0; i <skins_count; ++i) {
			r_skin _s = new r_skin();
			_s.fromBinary(reader);
			skins.Add(_s);
		}
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		ushort skins_count = (ushort)skins.Count;
		writer.write_short(skins_count);
		for (int i = 0; i < skins_count; ++i) {
			r_skin _s = skins[i];
			_s.toBinary(writer);
		}
		return writer.data;
	}
}
