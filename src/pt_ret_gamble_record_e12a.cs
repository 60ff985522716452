/*
 * Carries a list of gamble_record entries behind a ushort count. Decoding and encoding both hand
 * each record's fields to gamble_record, passing it the shared reader or writer.
 */
using System.Collections.Generic;
using st.net.NetBase;


public class pt_ret_gamble_record_e12a : Pt {
	public List<gamble_record> gamble_records = new List<gamble_record>();
	public pt_ret_gamble_record_e12a()
	{
		Id = 57642;
	}
	public override Pt createNew()
	{
		return new pt_ret_gamble_record_e12a();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ushort gamble_records_count = reader.Read_ushort();
		gamble_records = new List<gamble_record>();
		for (int i = 0; i <gamble_records_count; ++i) {
			gamble_record ga = new gamble_record();
			ga.fromBinary(reader);
			gamble_records.Add(ga);
		}
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		// Casting Count to ushort keeps the prefix at its wire width, and iterating to the cast
		// value keeps the prefix and the written records equal.
		ushort gamble_records_count = (ushort)gamble_records.Count;
		writer.write_short(gamble_records_count);
		for (int i = 0; i < gamble_records_count; ++i) {
			gamble_record ga = gamble_records[i];
			ga.toBinary(writer);
		}
		return writer.data;
	}
}
