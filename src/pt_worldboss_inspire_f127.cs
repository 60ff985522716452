/*
 * Decodes and encodes the world boss inspire message, whose whole payload is the single uint
 * current_id.
 */
using st.net.NetBase;

public class pt_worldboss_inspire_f127 : Pt
{
	/// <summary>
	/// 鼓舞了多少次
	/// </summary>
	public uint current_id;
	
	public pt_worldboss_inspire_f127() { Id = 61735;}

	public override Pt createNew()
	{
		return new pt_worldboss_inspire_f127();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		// This read and the single write in toBinary are the only fields, so both directions stay
		// aligned.
		current_id = reader.Read_uint();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(current_id);
		return writer.data;
	}
}
