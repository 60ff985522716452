/*
 * Moves the login request fields to and from bytes in one fixed order, with strings and uints
 * interleaved as declared and client_version last. fromBinary and toBinary mirror each other step
 * for step, so adding or moving a field means editing both methods at the same position.
 */
using UnityEngine;
using LitJson;
using st.net.NetBase;
public class pt_sdk_login_a10f : Pt {
	//账号名
	public string acc;
	//密码
	public string pwd;
	//线路线路
	public string line;
	//平台类型
	public uint type;
	//请求返回值
	public uint statusCode;
	//是否是第一次登陆，用领取登陆包
	public uint logPack;
	//客户端版本号
	public string client_version;

	public pt_sdk_login_a10f() {
		Id = 41231;
	}
	public override Pt createNew() {
		return new pt_sdk_login_a10f();
	}
	public override void fromBinary(byte[] binary) {
		reader = new ByteReader(binary);
		this.acc = reader.Read_str();
		this.pwd = reader.Read_str();
		this.line = reader.Read_str();
		this.type = reader.Read_uint();
		this.statusCode = reader.Read_uint();
		this.logPack = reader.Read_uint();
		this.client_version = reader.Read_str();
	}
	public override byte[] toBinary() {
		writer = new ByteWriter();
		writer.write_str(this.acc);
		writer.write_str(this.pwd);
		writer.write_str(this.line);
		writer.write_int(this.type);
		writer.write_int(this.statusCode);
		writer.write_int(this.logPack);
		writer.write_str(this.client_version);
		return writer.data;
	}
}
