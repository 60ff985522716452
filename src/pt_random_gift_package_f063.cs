/*
 * Packs four uint fields for a random gift package into a message. fromBinary and toBinary visit
 * has_package, id, num and end_time in the same order, so both sides must agree on that order.
 */
using st.net.NetBase;

public class pt_random_gift_package_f063 : Pt
{
	public uint has_package;
	public uint id;
	public uint num;
	public uint end_time;
	public pt_random_gift_package_f063()
	{
		Id = 61539;
	}
	public override Pt createNew()
	{
		return new pt_random_gift_package_f063();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		has_package = reader.Read_uint();
		id = reader.Read_uint();
		num = reader.Read_uint();
		end_time = reader.Read_uint();
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(has_package);
		writer.write_int(id);
		writer.write_int(num);
		writer.write_int(end_time);
		return writer.data; 
	}
}
