/*
 * Carries a single uint share count, which toBinary writes and fromBinary reads back. The message
 * holds nothing else.
 */
using UnityEngine;
using LitJson;
using st.net.NetBase;
public class pt_share_info_d402 : Pt {
	//分享次数
	public uint share_num;

	public pt_share_info_d402() {
		Id = 54274;
	}
	public override Pt createNew() {
		return new pt_share_info_d402();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		this.share_num = reader.Read_uint();
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_int(this.share_num);
		return writer.data;
	}
}
