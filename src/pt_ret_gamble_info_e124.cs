/*
 * Packs six scalar fields and no list: cost, low, high and pool as ushort, and vip and times as
 * byte. fromBinary and toBinary use the same field order, and any change must keep that order in
 * both methods.
 */
using st.net.NetBase;


public class pt_ret_gamble_info_e124 : Pt {
	public ushort cost;
	public byte vip;
	public ushort low;
	public ushort high;
	public byte times;
	public ushort pool;
	public pt_ret_gamble_info_e124()
	{
		Id = 57636;
	}
	public override Pt createNew()
	{
		return new pt_ret_gamble_info_e124();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		cost = reader.Read_ushort();
		vip = reader.Read_byte();
		low = reader.Read_ushort();
		high = reader.Read_ushort();
		times = reader.Read_byte();
		pool = reader.Read_ushort();
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_short(cost);
		writer.write_byte(vip);
		writer.write_short(low);
		writer.write_short(high);
		writer.write_byte(times);
		writer.write_short(pool);
		return writer.data;
	}
}
