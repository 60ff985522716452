/*
 * Decodes and encodes the world level message: world_level, then is_reward, as two uints.
 */
using st.net.NetBase;

public class pt_worldlevel_info_f03c : Pt
{
	/// <summary>
	/// 世界等级
	/// </summary>
	public uint world_level;
	/// <summary>
	/// 是否领取
	/// </summary>
	public uint is_reward;
	
	public pt_worldlevel_info_f03c() { Id = 61500;}

	public override Pt createNew()
	{
		return new pt_worldlevel_info_f03c();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		world_level = reader.Read_uint();
		is_reward = reader.Read_uint();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(world_level);
		// is_reward is written second to mirror the read order in fromBinary.
		writer.write_int(is_reward);
		return writer.data;
	}
}
