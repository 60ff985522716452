/*
 * Writes sort, then a ushort-counted id_list collection, then diamo, so here a scalar follows the
 * list.
 */
using System.Collections.Generic;
using st.net.NetBase;


public class pt_ret_gamble_price_e125 : Pt {
	public byte sort;
	public ushort diamo;
	public List<id_list> ids = new List<id_list>();
	public pt_ret_gamble_price_e125()
	{
		Id = 57637;
	}
	public override Pt createNew()
	{
		return new pt_ret_gamble_price_e125();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		sort = reader.Read_byte();
		ushort ids_count = reader.Read_ushort();
		ids = new List<id_list>();
		for (int i = 0; i <ids_count; ++i) {
			id_list _id = new id_list();
			_id.fromBinary(reader);
			ids.Add(_id);
		}
		// diamo is read only after every id_list entry has consumed its bytes, since it sits after
		// the list in the buffer; with a count of 0 it directly follows the count.
		diamo = reader.Read_ushort();
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_byte(sort);
		ushort ids_count = (ushort)ids.Count;
		writer.write_short(ids_count);
		for (int i = 0; i < ids_count; ++i) {
			id_list _id = ids[i];
			_id.toBinary(writer);
		}
		writer.write_short(diamo);
		return writer.data;
	}
}
