/*
 * Holds the player's own dungeon damage for packet 0xF143 as two uints, type then damage. Both
 * directions use that order.
 */
using st.net.NetBase;

/// <summary>
/// 副本中自己造成的伤害:type为排行元素ID(rankElement,显示的名称),damage为伤害
/// </summary>
public class pt_copy_damage_f143 : Pt
{
	public uint type;
	public uint damage;

	public pt_copy_damage_f143()
	{
		Id = 0xF143;
	}

	public override Pt createNew()
	{
		return new pt_copy_damage_f143();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		this.type = reader.Read_uint();
		this.damage = reader.Read_uint();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(this.type);
		writer.write_int(this.damage);
		return writer.data;
	}
}
