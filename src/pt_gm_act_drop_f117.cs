/*
 * Carries only a start time, an end time and a text field, read and written in that order with no
 * list section.
 */
using st.net.NetBase;

public class pt_gm_act_drop_f117 : Pt
{
	public uint startTime;
	public uint endTime;
	public string desc;

	public pt_gm_act_drop_f117()
	{
		Id = 61719;
	}

	public override Pt createNew()
	{
		return new pt_gm_act_drop_f117();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		startTime = (uint)reader.Read_uint();
		endTime = (uint)reader.Read_uint();
		desc = (string)reader.Read_str();
	}

	public override byte[] toBinary()
	{
		// A new writer on each call means the returned bytes hold only this message.
		writer  = new ByteWriter();
		writer.write_int(startTime);
		writer.write_int(endTime);
		writer.write_str(desc);
		return writer.data;
	}
}
