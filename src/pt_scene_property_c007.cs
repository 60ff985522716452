/*
 * Pairs one ulong object id with a list of property entries, written as the id, then a ushort
 * count, then each property's own encoding.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using st.net.NetBase;
public class pt_scene_property_c007 : Pt {
	//对象ID
	public ulong oid;
	//属性列表
	public List<property> property_list= new List<property>();

	public pt_scene_property_c007() {
		Id = 49159;
	}
	public override Pt createNew() {
		return new pt_scene_property_c007();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		this.oid = reader.Read_ulong();
		ushort property_list_len = reader.Read_ushort();
		this.property_list = new List<property>();
		// Each property is handed the same reader, so its bytes must come directly after the
		// previous one. With a count of 2 the layout is id, 2, property, property.
		for (int i=0; i<property_list_len; i+=1) {
			property _data_sub = new property();
			_data_sub.fromBinary(reader);
			this.property_list.Add(_data_sub);
		}
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_long(this.oid);
		ushort property_list_len = (ushort)property_list.Count;
		writer.write_short(property_list_len);
		for (int i=0; i<property_list_len; i+=1) {
			property _data_sub = property_list[i];
			_data_sub.toBinary(writer);
		}
		return writer.data;
	}
}
