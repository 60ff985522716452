/*
 * Holds two uint scores. toBinary writes camp_two_score before camp_three_score and fromBinary
 * reads them back in that order, so swapping either line without the other would exchange the two
 * values.
 */
using UnityEngine;
using LitJson;
using st.net.NetBase;
public class pt_scramble_info_d182 : Pt {
	public uint camp_two_score;
	//第三阵营的分数
	public uint camp_three_score;

	public pt_scramble_info_d182() {
		Id = 53634;
	}
	public override Pt createNew() {
		return new pt_scramble_info_d182();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		this.camp_two_score = reader.Read_uint();
		this.camp_three_score = reader.Read_uint();
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_int(this.camp_two_score);
		writer.write_int(this.camp_three_score);
		return writer.data;
	}
}
