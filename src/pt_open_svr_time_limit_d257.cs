/*
 * Holds one signed time value for packet 0xD257. The body is that single int, read with Read_int
 * and written with write_int.
 */
using st.net.NetBase;

public class pt_open_svr_time_limit_d257 : Pt
{
	public int time;

	public pt_open_svr_time_limit_d257()
	{
		Id = 0xD257;
	}

	public override Pt createNew()
	{
		return new pt_open_svr_time_limit_d257();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		this.time = reader.Read_int();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(this.time);
		return writer.data;
	}
}
