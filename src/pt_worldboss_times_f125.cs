/*
 * Decodes and encodes the world boss times message: left_times, then next_recover_time, as two
 * uints.
 */
using st.net.NetBase;

public class pt_worldboss_times_f125 : Pt
{
	public uint left_times;
	public uint next_recover_time;
	
	public pt_worldboss_times_f125() { Id = 61733;}

	public override Pt createNew()
	{
		return new pt_worldboss_times_f125();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		left_times = reader.Read_uint();
		// The second field is read right after the first, so the write order in toBinary must stay
		// the same.
		next_recover_time = reader.Read_uint();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(left_times);
		writer.write_int(next_recover_time);
		return writer.data;
	}
}
