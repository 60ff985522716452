/*
 * Encodes two lists around a single uint: show_type entries of friend_name_list, then type, then
 * rewards of item_list. Each list is written as a ushort count followed by its entries.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using st.net.NetBase;
public class pt_show_fetched_reward_f10e : Pt {
	public List<friend_name_list> show_type= new List<friend_name_list>();
	public uint type;
	public List<item_list> rewards= new List<item_list>();

	public pt_show_fetched_reward_f10e() {
		Id = 61710;
	}
	public override Pt createNew() {
		return new pt_show_fetched_reward_f10e();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		ushort show_type_len = reader.Read_ushort();
		this.show_type = new List<friend_name_list>();
		for (int i=0; i<show_type_len; i+=1) {
			friend_name_list _data_sub = new friend_name_list();
			_data_sub.fromBinary(reader);
			this.show_type.Add(_data_sub);
		}
		// type is read only after every show_type entry has taken its bytes, so a change to
		// friend_name_list's encoding moves where type and rewards are found.
		this.type = reader.Read_uint();
		ushort rewards_len = reader.Read_ushort();
		this.rewards = new List<item_list>();
		for (int i=0; i<rewards_len; i+=1) {
			// Each loop declares its own _data_sub, scoped to that loop body, so the two differing
			// types do not clash.
			item_list _data_sub = new item_list();
			_data_sub.fromBinary(reader);
			this.rewards.Add(_data_sub);
		}
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		ushort show_type_len = (ushort)show_type.Count;
		writer.write_short(show_type_len);
		for (int i=0; i<show_type_len; i+=1) {
		friend_name_list _data_sub = show_type[i];
		_data_sub.toBinary(writer);
		}
		writer.write_int(this.type);
		ushort rewards_len = (ushort)rewards.Count;
		writer.write_short(rewards_len);
		for (int i=0; i<rewards_len; i+=1) {
			item_list _data_sub = rewards[i];
			_data_sub.toBinary(writer);
		}
		return writer.data;
	}
}
