/*
 * Carries a uint day followed by a list of seven_day_target_rewards_list entries. The day is
 * written first, then a ushort count, then each entry's encoding, and fromBinary reads them in
 * that order.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using st.net.NetBase;
public class pt_seven_day_target_rewards_info_d184 : Pt {
	public uint day;
	/// <summary>
	/// The field and its element type share one name. In declarations and new expressions the name
	/// resolves to the type, while in expressions such as .Count and [i] it resolves to this field.
	/// </summary>
	public List<seven_day_target_rewards_list> seven_day_target_rewards_list= new List<seven_day_target_rewards_list>();

	public pt_seven_day_target_rewards_info_d184() {
		Id = 53636;
	}
	public override Pt createNew() {
		return new pt_seven_day_target_rewards_info_d184();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		this.day = reader.Read_uint();
		ushort seven_day_target_rewards_list_len = reader.Read_ushort();
		this.seven_day_target_rewards_list = new List<seven_day_target_rewards_list>();
		for (int i=0; i<seven_day_target_rewards_list_len; i+=1) {
			seven_day_target_rewards_list _data_sub = new seven_day_target_rewards_list();
			_data_sub.fromBinary(reader);
			this.seven_day_target_rewards_list.Add(_data_sub);
		}
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_int(this.day);
		ushort seven_day_target_rewards_list_len = (ushort)seven_day_target_rewards_list.Count;
		writer.write_short(seven_day_target_rewards_list_len);
		for (int i=0; i<seven_day_target_rewards_list_len; i+=1) {
		seven_day_target_rewards_list _data_sub = seven_day_target_rewards_list[i];
		_data_sub.toBinary(writer);
		}
		return writer.data;
	}
}
