/*
 * Single-field message holding a wait time in seconds. toBinary writes it into the slot that
 * fromBinary reads it from.
 */
using st.net.NetBase;

public class pt_ggb_battle_waiting_e208 : Pt
{
	public uint waiting_seconds;	// 等待时间

	public pt_ggb_battle_waiting_e208()
	{
		base.Id = 57864;
	}
	
	public override Pt createNew()
	{
		return new pt_ggb_battle_waiting_e208();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		waiting_seconds = reader.Read_uint();
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(waiting_seconds);
		return writer.data;
	}
}
