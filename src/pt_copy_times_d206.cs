/*
 * Message 53766 holds two lists back to back: copy_times records, each decoded by its own
 * fromBinary, and then plain uint values in passed. The second count is read only after every
 * copy_times record has been consumed, so both methods must keep this order.
 */
using System.Collections.Generic;
using st.net.NetBase;
// 副本挑战次数返回 53766
public class pt_copy_times_d206 : st.net.NetBase.Pt
{
	public List<copy_times> copys = new List<copy_times>();
	public List<uint> passed = new List<uint>();
	public pt_copy_times_d206()
	{
		Id = 53766; 
	}

	public override st.net.NetBase.Pt createNew()
	{
		return new pt_copy_times_d206();
	}
 
    public override void fromBinary(byte[] binary)
    {
		reader = new ByteReader(binary);
		ushort copysLen = reader.Read_ushort();
		copys = new List<copy_times>();
		for (int i = 0; i < copysLen; ++i)
		{
			copy_times val = new copy_times();
			val.fromBinary(reader);
			copys.Add(val);
		}
		// This count starts immediately after the last copy_times record, so its position depends
		// on how many bytes each record consumed.
		ushort passedLen = reader.Read_ushort();
		passed = new List<uint>();
		for (int i = 0; i < passedLen; ++i)
		{
			uint val = reader.Read_uint();
			passed.Add(val);
		}
    }

	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		ushort copysLen = (ushort)copys.Count;
		writer.write_short(copysLen);
		for (int i = 0; i < copysLen; ++i)
		{
			copy_times val = copys[i];
			val.toBinary(writer);
		}
		ushort passedLen = (ushort)passed.Count;
		writer.write_short(passedLen);
		for (int i = 0; i < passedLen; ++i)
		{
			uint val = passed[i];
			writer.write_int(val);
		}
		return writer.data;
	}
}
