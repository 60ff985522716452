/*
 * Holds three signed level values for packet 0xD140. Both directions use the order backpack_lev,
 * ex_backpack_lev, god_bag_lev, so reordering one method without the other shifts every field.
 */
using st.net.NetBase;

public class pt_backpack_upgrade_d140 : Pt
{
	public int backpack_lev;
	public int ex_backpack_lev;
	public int god_bag_lev;

	public pt_backpack_upgrade_d140()
	{
		Id = 0xD140;
	}

	public override Pt createNew()
	{
		return new pt_backpack_upgrade_d140();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		this.backpack_lev = reader.Read_int();
		this.ex_backpack_lev = reader.Read_int();
		this.god_bag_lev = reader.Read_int();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(this.backpack_lev);
		writer.write_int(this.ex_backpack_lev);
		writer.write_int(this.god_bag_lev);
		return writer.data;
	}
}
