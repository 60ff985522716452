/*
 * Message 53796 carries one signed num. It is 0 until fromBinary overwrites it, and toBinary
 * writes it back as a single int.
 */
using st.net.NetBase;
// 人数 53796
public class pt_crowd_num_d224 : st.net.NetBase.Pt
{
	public int num = 0;
	public pt_crowd_num_d224()
	{
		Id = 53796; 
	}

	public override st.net.NetBase.Pt createNew()
	{
		return new pt_crowd_num_d224();
	}
 
    public override void fromBinary(byte[] binary)
    {
		reader = new ByteReader(binary);
		num = reader.Read_int();
    }

	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(num);
		return writer.data;
	}
}
