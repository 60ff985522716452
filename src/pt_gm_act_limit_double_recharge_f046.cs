/*
 * Holds a start time, an end time and a text field, and maps them to bytes in that fixed order
 * with no repeated section.
 */
using st.net.NetBase;

public class pt_gm_act_limit_double_recharge_f046 : Pt
{
	public uint startTime;
	public uint endTime;
	public string desc;

	public pt_gm_act_limit_double_recharge_f046()
	{
		Id = 61510;
	}

	public override Pt createNew()
	{
		return new pt_gm_act_limit_double_recharge_f046();
	}

	public override void fromBinary(byte[] binary)
	{
		// Each call replaces the stored reader, so no read position carries over from an earlier
		// decode.
		reader = new ByteReader(binary);
		startTime = (uint)reader.Read_uint();
		endTime = (uint)reader.Read_uint();
		desc = (string)reader.Read_str();
	}

	public override byte[] toBinary()
	{
		writer  = new ByteWriter();
		writer.write_int(startTime);
		writer.write_int(endTime);
		writer.write_str(desc);
		return writer.data;
	}
}
