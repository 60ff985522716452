/*
 * Carries message 0xF020 as an 8-byte body of times then buy_times, both unsigned 32-bit; reading
 * them in any other order would swap the two counts.
 */
using st.net.NetBase;

public class pt_system_activity_limitboss_f020 : Pt
{
	public uint times;
	public uint buy_times;

	public pt_system_activity_limitboss_f020()
	{
		Id = 0xF020;
	}

	public override Pt createNew()
	{
		return new pt_system_activity_limitboss_f020();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		this.times = reader.Read_uint();
		this.buy_times = reader.Read_uint();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(this.times);
		writer.write_int(this.buy_times);
		return writer.data;
	}
}
