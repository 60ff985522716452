/*
 * Carries one ushort pool value, which is the whole body of the message in both directions.
 */
using st.net.NetBase;


public class pt_ret_wheel_info_e128 : Pt {
	public ushort pool;
	public pt_ret_wheel_info_e128()
	{
		Id = 57640;
	}
	public override Pt createNew()
	{
		return new pt_ret_wheel_info_e128();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		pool = reader.Read_ushort();
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_short(pool);
		return writer.data;
	}
}
