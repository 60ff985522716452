/*
 * Uses the same two-field layout as the consume activity message, start_time then end_time, but
 * under its own message Id 54284.
 */
using st.net.NetBase;

public class pt_rank_recharge_activity_time_d40c : Pt
{
	public uint start_time;
	public uint end_time;
	public pt_rank_recharge_activity_time_d40c()
	{
		Id = 54284;
	}
	public override Pt createNew()
	{
		return new pt_rank_recharge_activity_time_d40c();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		// Swapping these reads would silently exchange the two times, because both have the same
		// type.
		start_time = reader.Read_uint();
		end_time = reader.Read_uint();
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(start_time);
		writer.write_int(end_time);
		return writer.data; 
	}
}
