/*
 * Holds one uint lev for packet 0xF05E. The body is only that value, read with Read_uint and
 * written with write_int.
 */
using st.net.NetBase;

public class pt_shenqi_awaken_f05e : Pt
{
	public uint lev;

	public pt_shenqi_awaken_f05e()
	{
		Id = 0xF05E;
	}

	public override Pt createNew()
	{
		return new pt_shenqi_awaken_f05e();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		this.lev = reader.Read_uint();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(this.lev);
		return writer.data;
	}
}
