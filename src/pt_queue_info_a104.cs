/*
 * Carries two uint counters, max_num then cur_num, which are read and written in that fixed order.
 */
using st.net.NetBase;

public class pt_queue_info_a104 : Pt
{
	public uint max_num;
	public uint cur_num;
	public pt_queue_info_a104()
	{
		// 41220 is 0xA104, the hex suffix of the class name.
		Id = 41220;
	}
	public override Pt createNew()
	{
		return new pt_queue_info_a104();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		max_num = reader.Read_uint();
		cur_num = reader.Read_uint();
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(max_num);
		writer.write_int(cur_num);
		return writer.data; 
	}
}
