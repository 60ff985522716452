/*
 * Carries a ushort used value and a ushort-counted list of title_obj entries; used comes before
 * the count, so both methods keep used first.
 */
using System.Collections.Generic;
using st.net.NetBase;


public class pt_ret_titles_e10b : Pt {
	public ushort used;
	public List<title_obj> titles = new List<title_obj>();
	public pt_ret_titles_e10b()
	{
		Id = 57611;
	}
	public override Pt createNew()
	{
		return new pt_ret_titles_e10b();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		used = reader.Read_ushort();
		ushort titles_count = reader.Read_ushort();
		titles = new List<title_obj>();
		// Each title_obj pulls its own bytes from the shared reader; a count of 0 skips the loop
		// and leaves titles empty.
		for (int i = 0; i <titles_count; ++i) {
			title_obj _t = new title_obj();
			_t.fromBinary(reader);
			titles.Add(_t);
		}
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_short(used);
		ushort titles_count = (ushort)titles.Count;
		writer.write_short(titles_count);
		for (int i = 0; i < titles_count; ++i) {
			title_obj _t = titles[i];
			_t.toBinary(writer);
		}
		return writer.data;
	}
}
