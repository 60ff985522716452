/*
 * Transfers one red packet record: a ulong player id, the name as a string, then three uints in
 * declared order. Reading follows the exact write order, so every field after name depends on the
 * string being decoded to its full length.
 */
using UnityEngine;
using LitJson;
using st.net.NetBase;
public class pt_send_red_packet_info_d196 : Pt {
	//玩家id
	public ulong uid;
	//玩家名字
	public string name;
	//玩家职业
	public uint prof;
	//玩家返回的数量
	public uint balance;
	//红包下标标识
	public uint sendnumber;

	public pt_send_red_packet_info_d196() {
		Id = 53654;
	}
	public override Pt createNew() {
		return new pt_send_red_packet_info_d196();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		this.uid = reader.Read_ulong();
		this.name = reader.Read_str();
		this.prof = reader.Read_uint();
		this.balance = reader.Read_uint();
		this.sendnumber = reader.Read_uint();
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_long(this.uid);
		writer.write_str(this.name);
		writer.write_int(this.prof);
		writer.write_int(this.balance);
		writer.write_int(this.sendnumber);
		return writer.data;
	}
}
