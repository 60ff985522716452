/*
 * Message 49162 carries a single unsigned value, sort; fromBinary reads it from a fresh ByteReader
 * and toBinary writes it back through a fresh ByteWriter in the same one-field layout.
 */
using st.net.NetBase;
// 清除技能CD 49162
public class pt_clear_skill_cd_c00a : st.net.NetBase.Pt
{
	public uint sort;
	public pt_clear_skill_cd_c00a()
	{
		Id = 49162; 
	}

	public override st.net.NetBase.Pt createNew()
	{
		return new pt_clear_skill_cd_c00a();
	}
 
    public override void fromBinary(byte[] binary)
    {
		reader = new ByteReader(binary);
		sort = reader.Read_uint();
    }

	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(sort);
		return writer.data;
	}
}
