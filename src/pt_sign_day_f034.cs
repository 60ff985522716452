/*
 * Carries one uint, the cumulative day count, which toBinary writes and fromBinary reads back as
 * the message's only field.
 */
using UnityEngine;
using LitJson;
using st.net.NetBase;
public class pt_sign_day_f034 : Pt {
	//累计天数
	public uint day_num;

	public pt_sign_day_f034() {
		Id = 61492;
	}
	public override Pt createNew() {
		return new pt_sign_day_f034();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		this.day_num = reader.Read_uint();
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_int(this.day_num);
		return writer.data;
	}
}
