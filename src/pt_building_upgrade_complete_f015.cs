/*
 * Holds one uint id for packet 0xF015. fromBinary reads it, toBinary writes it, and the body
 * contains nothing else.
 */
using st.net.NetBase;

public class pt_building_upgrade_complete_f015 : Pt
{
	public uint id;

	public pt_building_upgrade_complete_f015()
	{
		Id = 0xF015;
	}

	public override Pt createNew()
	{
		return new pt_building_upgrade_complete_f015();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		this.id = reader.Read_uint();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(this.id);
		return writer.data;
	}
}
