/*
 * Encodes a count-prefixed list of achieve entries. Each entry reads from or writes to the shared
 * reader or writer, so the entries follow one another in list order.
 */
using System.Collections.Generic;
using st.net.NetBase;


public class pt_ret_achieves_e11a : Pt {
	public List<achieve> achieves = new List<achieve>();
	public pt_ret_achieves_e11a()
	{
		Id = 57626;
	}
	public override Pt createNew()
	{
		return new pt_ret_achieves_e11a();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort achieves_count = reader.Read_ushort();
		achieves = new List<achieve>();
		for (int i = 0; i <achieves_count; ++i) {
			achieve ach = new achieve();
			ach.fromBinary(reader);
			achieves.Add(ach);
		}
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// The loop bound is this cast count, so the prefix always matches the number of entries
		// written.
		ushort achieves_count = (ushort)achieves.Count;
		writer.write_short(achieves_count);
		for (int i = 0; i < achieves_count; ++i) {
			achieve ach = achieves[i];
			ach.toBinary(writer);
		}
		return writer.data;
	}
}
