/*
 * Holds one unsigned star count for packet 0xD164. The body is only that uint, read with Read_uint
 * and written with write_int.
 */
using st.net.NetBase;

public class pt_all_star_d164 : Pt
{
	public uint star_num;

	public pt_all_star_d164()
	{
		Id = 0xD164;
	}

	public override Pt createNew()
	{
		return new pt_all_star_d164();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		this.star_num = reader.Read_uint();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(this.star_num);
		return writer.data;
	}
}
