/*
 * Describes one skill use: the user and its sort, the skill, the chosen target as an id plus x, y
 * and z floats, and the resulting skill_effect entries. fromBinary and toBinary walk these fields
 * in the same fixed order, with the effect list last as a ushort count and its entries, so any
 * field change must be made in both methods at the same place.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using st.net.NetBase;
public class pt_shenqi_skill_effect_f11b : Pt {
	//使用者
	public ulong src_id;
	//使用者类型（0玩家，1crit）//对应monster_type
	public uint src_sort;
	//技能编号
	public uint skill;
	//技能选择的目标
	public ulong target_id;
	//技能选择的目标X
	public float target_x;
	//技能选择的目标Y
	public float target_y;
	//技能选择的目标Z
	public float target_z;
	public List<skill_effect> effect_list= new List<skill_effect>();

	public pt_shenqi_skill_effect_f11b() {
		Id = 61723;
	}
	public override Pt createNew() {
		return new pt_shenqi_skill_effect_f11b();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		this.src_id = reader.Read_ulong();
		this.src_sort = reader.Read_uint();
		this.skill = reader.Read_uint();
		this.target_id = reader.Read_ulong();
		this.target_x = reader.Read_float();
		this.target_y = reader.Read_float();
		this.target_z = reader.Read_float();
		// The count comes after the three coordinate floats. An empty effect list is sent as a
		// count of 0 and decodes to an empty list.
		ushort effect_list_len = reader.Read_ushort();
		this.effect_list = new List<skill_effect>();
		for (int i=0; i<effect_list_len; i+=1) {
			skill_effect _data_sub = new skill_effect();
			_data_sub.fromBinary(reader);
			this.effect_list.Add(_data_sub);
		}
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_long(this.src_id);
		writer.write_int(this.src_sort);
		writer.write_int(this.skill);
		writer.write_long(this.target_id);
		writer.write_float(this.target_x);
		writer.write_float(this.target_y);
		writer.write_float(this.target_z);
		ushort effect_list_len = (ushort)effect_list.Count;
		writer.write_short(effect_list_len);
		for (int i=0; i<effect_list_len; i+=1) {
			skill_effect _data_sub = effect_list[i];
			_data_sub.toBinary(writer);
		}
		return writer.data;
	}
}
