/*
 * Carries three unsigned settings as a request message: the constructor sets its message id,
 * fromBinary reads the three values, and toBinary writes them back in the same order of white,
 * green, then blue.
 */
using st.net.NetBase;


public class pt_req_setting_pick_item_c102 : Pt {
	public uint setting_white;
	public uint setting_green;
	public uint setting_blue;
	public pt_req_setting_pick_item_c102()
	{
		Id = 49410;
	}
	public override Pt createNew()
	{
		return new pt_req_setting_pick_item_c102();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		setting_white = reader.Read_uint();
		setting_green = reader.Read_uint();
		setting_blue = reader.Read_uint();
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(setting_white);
		writer.write_int(setting_green);
		writer.write_int(setting_blue);
		return writer.data;
	}
}
