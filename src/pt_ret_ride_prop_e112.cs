/*
 * Carries a ushort-counted list of prop_entry values. fromBinary rebuilds the list from the
 * buffer, and toBinary writes the count followed by each entry through the shared writer.
 */
using System.Collections.Generic;
using st.net.NetBase;


public class pt_ret_ride_prop_e112 : Pt {
	public List<prop_entry> props = new List<prop_entry>();
	public pt_ret_ride_prop_e112()
	{
		Id = 57618;
	}
	public override Pt createNew()
	{
		return new pt_ret_ride_prop_e112();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort props_count = reader.Read_ushort();
		props = new List<prop_entry>();
		for (int i = 0; i <props_count; ++i) {
			// A new prop_entry is created on each pass, so every list element is a distinct
			// object.
			prop_entry _entry = new prop_entry();
			_entry.fromBinary(reader);
			props.Add(_entry);
		}
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		ushort props_count = (ushort)props.Count;
		writer.write_short(props_count);
		for (int i = 0; i < props_count; ++i) {
			prop_entry _entry = props[i];
			_entry.toBinary(writer);
		}
		return writer.data;
	}
}
