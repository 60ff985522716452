/*
 * Carries four scalars and no list: point and exp as uint, lev and count as ushort. Here count is
 * a plain field, not a list prefix, so no loop follows it.
 */
using st.net.NetBase;


public class pt_ret_total_achieve_e11b : Pt {
	public uint point;
	public uint exp;
	public ushort lev;
	public ushort count;
	public pt_ret_total_achieve_e11b()
	{
		Id = 57627;
	}
	public override Pt createNew()
	{
		return new pt_ret_total_achieve_e11b();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		point = reader.Read_uint();
		exp = reader.Read_uint();
		lev = reader.Read_ushort();
		count = reader.Read_ushort();
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(point);
		writer.write_int(exp);
		writer.write_short(lev);
		writer.write_short(count);
		return writer.data;
	}
}
