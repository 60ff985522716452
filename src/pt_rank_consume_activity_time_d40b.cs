/*
 * Holds the start and end times of a consume ranking activity as two uints, with start_time first
 * on the wire in both directions.
 */
using st.net.NetBase;

public class pt_rank_consume_activity_time_d40b : Pt
{
	public uint start_time;
	public uint end_time;
	public pt_rank_consume_activity_time_d40b()
	{
		Id = 54283;
	}
	public override Pt createNew()
	{
		return new pt_rank_consume_activity_time_d40b();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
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
