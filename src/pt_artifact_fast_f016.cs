/*
 * Holds three uints for packet 0xF016: status, time and buy_times, in that order on the wire.
 * fromBinary and toBinary must keep the same order for the two methods to match.
 */
using st.net.NetBase;

public class pt_artifact_fast_f016 : Pt
{
	public uint status;
	public uint time;
	public uint buy_times;

	public pt_artifact_fast_f016()
	{
		Id = 0xF016;
	}

	public override Pt createNew()
	{
		return new pt_artifact_fast_f016();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		this.status = reader.Read_uint();
		this.time = reader.Read_uint();
		this.buy_times = reader.Read_uint();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(this.status);
		writer.write_int(this.time);
		writer.write_int(this.buy_times);
		return writer.data;
	}
}
