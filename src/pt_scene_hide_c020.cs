/*
 * Encodes and decodes a list of scene_objs entries. toBinary casts the count to ushort and writes
 * it, then writes each entry through the shared writer. fromBinary reads the count and builds that
 * many entries from the same reader, in the same order.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using st.net.NetBase;
public class pt_scene_hide_c020 : Pt {
	public List<scene_objs> hide_list= new List<scene_objs>();

	public pt_scene_hide_c020() {
		Id = 49184;
	}
	public override Pt createNew() {
		return new pt_scene_hide_c020();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		ushort hide_list_len = reader.Read_ushort();
		// Starting from a new list means decoding into a reused instance replaces its earlier
		// entries rather than adding to them.
		this.hide_list = new List<scene_objs>();
		for (int i=0; i<hide_list_len; i+=1) {
			scene_objs _data_sub = new scene_objs();
			_data_sub.fromBinary(reader);
			this.hide_list.Add(_data_sub);
		}
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		ushort hide_list_len = (ushort)hide_list.Count;
		writer.write_short(hide_list_len);
		for (int i=0; i<hide_list_len; i+=1) {
		scene_objs _data_sub = hide_list[i];
		_data_sub.toBinary(writer);
		}
		return writer.data;
	}
}
