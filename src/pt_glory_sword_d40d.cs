/*
 * Carries one uint level value, read and written as a single integer field with nothing else in
 * the payload.
 */
using st.net.NetBase;

public class pt_glory_sword_d40d : Pt
{
	public uint glory_sword_lev;	// 荣耀之剑等级

	public pt_glory_sword_d40d()
	{
		base.Id = 54285;
	}
	
	public override Pt createNew()
	{
		return new pt_glory_sword_d40d();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		glory_sword_lev = reader.Read_uint();
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(glory_sword_lev);
		return writer.data;
	}
}
