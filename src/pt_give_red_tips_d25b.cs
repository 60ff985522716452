/*
 * Message with no payload. fromBinary ignores the bytes it is given, and toBinary returns the data
 * of a fresh writer with nothing written, so only the Id carries meaning.
 */
using st.net.NetBase;

public class pt_give_red_tips_d25b : Pt
{

	public pt_give_red_tips_d25b()
	{
		base.Id = 53851;
	}
	
	public override Pt createNew()
	{
		return new pt_give_red_tips_d25b();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		return writer.data;
	}
}
