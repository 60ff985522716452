/*
 * Serializes a list of seven_day_target_info_list entries as a ushort count followed by each
 * entry's own encoding, and reads them back in the same order into a new list.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using st.net.NetBase;
public class pt_seven_day_target_info_d183 : Pt {
	/// <summary>
	/// In type positions, such as local declarations and new expressions, this name means the
	/// element type. In expressions such as .Count and [i] it means this field.
	/// </summary>
	public List<seven_day_target_info_list> seven_day_target_info_list= new List<seven_day_target_info_list>();

	public pt_seven_day_target_info_d183() {
		Id = 53635;
	}
	public override Pt createNew() {
		return new pt_seven_day_target_info_d183();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		ushort seven_day_target_info_list_len = reader.Read_ushort();
		this.seven_day_target_info_list = new List<seven_day_target_info_list>();
		for (int i=0; i<seven_day_target_info_list_len; i+=1) {
			seven_day_target_info_list _data_sub = new seven_day_target_info_list();
			_data_sub.fromBinary(reader);
			this.seven_day_target_info_list.Add(_data_sub);
		}
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		ushort seven_day_target_info_list_len = (ushort)seven_day_target_info_list.Count;
		writer.write_short(seven_day_target_info_list_len);
		for (int i=0; i<seven_day_target_info_list_len; i+=1) {
		seven_day_target_info_list _data_sub = seven_day_target_info_list[i];
		_data_sub.toBinary(writer);
		}
		return writer.data;
	}
}
