/*
 * Reads and writes a list of item_list entries as a ushort count followed by each entry's
 * encoding, in order.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using st.net.NetBase;
public class pt_seven_day_target_succeed_d185 : Pt {
	//道具列表
	public List<item_list> item_list= new List<item_list>();

	public pt_seven_day_target_succeed_d185() {
		Id = 53637;
	}
	public override Pt createNew() {
		return new pt_seven_day_target_succeed_d185();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		ushort item_list_len = reader.Read_ushort();
		this.item_list = new List<item_list>();
		for (int i=0; i<item_list_len; i+=1) {
			// Here item_list names the element type, because declarations and new expressions look
			// up only types. In item_list.Count and item_list[i] the same name means the field.
			item_list _data_sub = new item_list();
			_data_sub.fromBinary(reader);
			this.item_list.Add(_data_sub);
		}
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		ushort item_list_len = (ushort)item_list.Count;
		writer.write_short(item_list_len);
		for (int i=0; i<item_list_len; i+=1) {
			item_list _data_sub = item_list[i];
			_data_sub.toBinary(writer);
		}
		return writer.data;
	}
}
