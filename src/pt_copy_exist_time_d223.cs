/*
 * Message 53795 carries one time_len that is signed, unlike most fields here; it is read with
 * Read_int rather than Read_uint and written back with write_int.
 */
using st.net.NetBase;
// 副本存在时间 53795
public class pt_copy_exist_time_d223 : st.net.NetBase.Pt
{
	public int time_len;
	public pt_copy_exist_time_d223()
	{
		Id = 53795; 
	}

	public override st.net.NetBase.Pt createNew()
	{
		return new pt_copy_exist_time_d223();
	}
 
    public override void fromBinary(byte[] binary)
    {
		reader = new ByteReader(binary);
		time_len = reader.Read_int();
    }

	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(time_len);
		return writer.data;
	}
}
