/*
 * Carries one status byte and nothing else. It is written and read as a single byte.
 */
using st.net.NetBase;

public class pt_ggb_nofity_e206 : Pt
{
	public byte status;				// 0邮件通知战败 1邮件通知平局 2邮件通知胜利

	public pt_ggb_nofity_e206()
	{
		base.Id = 57862;
	}
	
	public override Pt createNew()
	{
		return new pt_ggb_nofity_e206();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		status = reader.Read_byte();
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_byte(status);
		return writer.data;
	}
}
