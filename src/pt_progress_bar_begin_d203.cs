/*
 * Carries a 64-bit uid and a uint target id. They are written as a long then an int, and read back
 * as ulong then uint in that order.
 */
using UnityEngine;
using st.net.NetBase;
//N41开始进度条
public class pt_progress_bar_begin_d203 : Pt
{	
	//UID
	public ulong uid;
	//ID
	public uint target_id;
	public pt_progress_bar_begin_d203()
	{
		this.Id = 53763u;
	}
	public override Pt createNew()
    {
		return new pt_progress_bar_begin_d203 ();
    }
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		uid = reader.Read_ulong();
		target_id = reader.Read_uint();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_long(uid);
		writer.write_int(target_id);
		return writer.data;			
	}
}
