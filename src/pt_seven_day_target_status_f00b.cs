/*
 * Carries a status code and an activity id as two uints, with status written and read first.
 */
using UnityEngine;
using LitJson;
using st.net.NetBase;
public class pt_seven_day_target_status_f00b : Pt {
	//领取状态(0=可领取,1=奖励已领取,2=红点,3=活动已经结束)
	public uint status;
	/// <summary>
	/// This value is decoded straight after status, so moving either field's read or write changes
	/// which value lands here.
	/// </summary>
	public uint activitieid;

	public pt_seven_day_target_status_f00b() {
		Id = 61451;
	}
	public override Pt createNew() {
		return new pt_seven_day_target_status_f00b();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		this.status = reader.Read_uint();
		this.activitieid = reader.Read_uint();
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_int(this.status);
		writer.write_int(this.activitieid);
		return writer.data;
	}
}
