/*
 * Red-packet request: a string, then the diamond amount and the packet count as unsigned integers,
 * in that order both ways.
 */
using st.net.NetBase;

public class pt_give_pwd_red_d258 : Pt
{
	public string pwd_context;		// 暗号
	public uint diamond;			// 钻石数
	public uint red_num;			// 红包个数

	public pt_give_pwd_red_d258()
	{
		base.Id = 53848;
	}
	
	public override Pt createNew()
	{
		return new pt_give_pwd_red_d258();
	}
	
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		pwd_context = reader.Read_str();
		// diamond comes before red_num on the wire. Swapping the two reads would silently swap
		// their meanings.
		diamond = reader.Read_uint();
		red_num = reader.Read_uint();
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_str(pwd_context);
		writer.write_int(diamond);
		writer.write_int(red_num);
		return writer.data;
	}
}
