/*
 * Carries the same uid and target id as the begin message, in the same layout, with a uint result
 * appended after them. fromBinary and toBinary keep that order.
 */
using UnityEngine;
using st.net.NetBase;
//N41进度完成N31返回
public class pt_progress_bar_end_d204 : Pt
{	
	//UID
	public ulong uid;
	//ID
	public uint target_id;
	//0完成 1没完成
	public uint result;
	public pt_progress_bar_end_d204()
	{
		this.Id = 53764u;
	}
	public override Pt createNew()
    {
		return new pt_progress_bar_end_d204 ();
    }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		uid = reader.Read_ulong();
		target_id = reader.Read_uint();
		result = reader.Read_uint();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_long(uid);
		writer.write_int(target_id);
		writer.write_int(result);
		return writer.data;			
	}
}
