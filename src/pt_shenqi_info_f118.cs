/*
 * Carries a uint load_id and a list of property_list entries. They are written as load_id, a
 * ushort count, then each entry's encoding, and read back in that order.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using st.net.NetBase;
public class pt_shenqi_info_f118 : Pt {
	//已装配神器
	public uint load_id;
	/// <summary>
	/// Replaced by a new list on every fromBinary call, so a decoded instance holds only the
	/// entries from its latest input.
	/// </summary>
	public List<property_list> list= new List<property_list>();

	public pt_shenqi_info_f118() {
		Id = 61720;
	}
	public override Pt createNew() {
		return new pt_shenqi_info_f118();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		this.load_id = reader.Read_uint();
		ushort list_len = reader.Read_ushort();
		this.list = new List<property_list>();
		for (int i=0; i<list_len; i+=1) {
			property_list _data_sub = new property_list();
			_data_sub.fromBinary(reader);
			this.list.Add(_data_sub);
		}
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_int(this.load_id);
		ushort list_len = (ushort)list.Count;
		writer.write_short(list_len);
		for (int i=0; i<list_len; i+=1) {
			property_list _data_sub = list[i];
			_data_sub.toBinary(writer);
		}
		return writer.data;
	}
}
