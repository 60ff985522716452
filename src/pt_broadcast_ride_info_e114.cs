/*
 * Holds the ride state for the object named by uid in packet 0xE114. The body is a 64-bit uid
 * followed by nine uints: ride_state, ride_type, currskin and the six slots eq1 to eq6.
 */
using st.net.NetBase;

public class pt_broadcast_ride_info_e114 : Pt
{
	public ulong uid;
	public uint ride_state;
	public uint ride_type;
	public uint currskin;
	public uint eq1;
	public uint eq2;
	public uint eq3;
	public uint eq4;
	public uint eq5;
	public uint eq6;

	public pt_broadcast_ride_info_e114()
	{
		Id = 0xE114;
	}

	public override Pt createNew()
	{
		return new pt_broadcast_ride_info_e114();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		// uid is the only 64-bit field and comes first. Every read after it is a Read_uint in
		// declaration order.
		this.uid = reader.Read_ulong();
		this.ride_state = reader.Read_uint();
		this.ride_type = reader.Read_uint();
		this.currskin = reader.Read_uint();
		this.eq1 = reader.Read_uint();
		this.eq2 = reader.Read_uint();
		this.eq3 = reader.Read_uint();
		this.eq4 = reader.Read_uint();
		this.eq5 = reader.Read_uint();
		this.eq6 = reader.Read_uint();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_long(this.uid);
		writer.write_int(this.ride_state);
		writer.write_int(this.ride_type);
		writer.write_int(this.currskin);
		// The six eq slots are fixed fields, not a counted list, so the body length does not
		// change with their values.
		writer.write_int(this.eq1);
		writer.write_int(this.eq2);
		writer.write_int(this.eq3);
		writer.write_int(this.eq4);
		writer.write_int(this.eq5);
		writer.write_int(this.eq6);
		return writer.data;
	}
}
