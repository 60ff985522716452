/*
 * Converts a list of pickup_des entries to and from bytes as a ushort count followed by each
 * entry's own encoding.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using st.net.NetBase;
public class pt_scene_pickup_c012 : Pt {
	public List<pickup_des> pickup_list= new List<pickup_des>();

	public pt_scene_pickup_c012() {
		Id = 49170;
	}
	public override Pt createNew() {
		return new pt_scene_pickup_c012();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		ushort pickup_list_len = reader.Read_ushort();
		// Decoding into a new list means a reused instance loses its earlier entries instead of
		// appending to them. A count of zero leaves the list empty.
		this.pickup_list = new List<pickup_des>();
		for (int i=0; i<pickup_list_len; i+=1) {
			pickup_des _data_sub = new pickup_des();
			_data_sub.fromBinary(reader);
			this.pickup_list.Add(_data_sub);
		}
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		ushort pickup_list_len = (ushort)pickup_list.Count;
		writer.write_short(pickup_list_len);
		for (int i=0; i<pickup_list_len; i+=1) {
			pickup_des _data_sub = pickup_list[i];
			_data_sub.toBinary(writer);
		}
		return writer.data;
	}
}
