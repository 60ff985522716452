/*
 * Message 61744 holds a numeric report type followed by a text message. Both directions use the
 * same order, number first and then string, so the other side must decode them in that order.
 */
using st.net.NetBase;
// 客户端错误汇报 61744
public class pt_client_error_report_f130 : st.net.NetBase.Pt
{
	public uint report_type;
	public string msg;
	public pt_client_error_report_f130()
	{
		Id = 61744; 
	}

	public override st.net.NetBase.Pt createNew()
	{
		return new pt_client_error_report_f130();
	}
 
    public override void fromBinary(byte[] binary)
    {
		reader = new ByteReader(binary);
		report_type = reader.Read_uint();
		msg = reader.Read_str();
    }

	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(report_type);
		writer.write_str(msg);
		return writer.data;
	}
}
