/*
 * Carries one signed int, retreve_id, read by fromBinary and written back by toBinary as the
 * entire body.
 */
using st.net.NetBase;


public class pt_retreve_succeed_d15c : Pt {
	public int retreve_id;
	public pt_retreve_succeed_d15c()
	{
		Id = 53596;
	}
	public override Pt createNew()
	{
		return new pt_retreve_succeed_d15c();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		retreve_id = reader.Read_int();
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(retreve_id);
		return writer.data;
	}
}
