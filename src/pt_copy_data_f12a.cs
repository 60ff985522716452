/*
 * Message 61738 sends two unsigned values, a data_type tag and its data, in that fixed order in
 * both fromBinary and toBinary.
 */
using st.net.NetBase;
// 副本数据返回 61738
public class pt_copy_data_f12a : st.net.NetBase.Pt
{
	public uint data_type;// 3立即复活
	public uint data;
	public pt_copy_data_f12a()
	{
		Id = 61738; 
	}

	public override st.net.NetBase.Pt createNew()
	{
		return new pt_copy_data_f12a();
	}
 
    public override void fromBinary(byte[] binary)
    {
		reader = new ByteReader(binary);
		data_type = reader.Read_uint();
		data = reader.Read_uint();
    }

	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(data_type);
		writer.write_int(data);
		return writer.data;
	}
}
