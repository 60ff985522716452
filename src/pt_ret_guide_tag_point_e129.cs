/*
 * Carries three uint coordinates x, y and z, read and written in that order with no count or list.
 */
using st.net.NetBase;


public class pt_ret_guide_tag_point_e129 : Pt {
	public uint x;
	public uint y;
	public uint z;
	public pt_ret_guide_tag_point_e129()
	{
		Id = 57641;
	}
	public override Pt createNew()
	{
		return new pt_ret_guide_tag_point_e129();
	}
	/// <summary>
	/// Each call builds a new ByteReader over the given buffer, so no read position carries over
	/// between calls.
	/// </summary>
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		x = reader.Read_uint();
		y = reader.Read_uint();
		z = reader.Read_uint();
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(x);
		writer.write_int(y);
		writer.write_int(z);
		return writer.data;
	}
}
