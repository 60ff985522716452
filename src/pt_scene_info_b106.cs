/*
 * Carries a camp value and a scene value. fromBinary reads the ushort camp and then the uint
 * scene, the same order toBinary writes them, so both methods must change together.
 */
using UnityEngine;
using LitJson;
using st.net.NetBase;
public class pt_scene_info_b106 : Pt {
	//阵营
	public ushort camp;
	//陨铁矿场景ID
	public uint scene;

	public pt_scene_info_b106() {
		Id = 45318;
	}
	public override Pt createNew() {
		return new pt_scene_info_b106();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		this.camp = reader.Read_ushort();
		this.scene = reader.Read_uint();
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_short(this.camp);
		writer.write_int(this.scene);
		return writer.data;
	}
}
