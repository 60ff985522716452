/*
 * Carries nine scalar fields: four uints (id and three scores) followed by five ushorts. Both
 * methods walk the fields in the same order, so all uint values come before all ushort ones.
 * Adding a field means putting it at the same position in fromBinary and toBinary.
 */
using st.net.NetBase;


public class pt_ret_war_report_e120 : Pt {
	public uint id;
	public uint camp2score;
	public uint camp3score;
	public uint usrscore;
	public ushort usrkill;
	public ushort killsort;
	public ushort continuekill;
	public ushort curcontinuekill;
	public ushort speed;
	public pt_ret_war_report_e120()
	{
		Id = 57632;
	}
	public override Pt createNew()
	{
		return new pt_ret_war_report_e120();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		id = reader.Read_uint();
		camp2score = reader.Read_uint();
		camp3score = reader.Read_uint();
		usrscore = reader.Read_uint();
		usrkill = reader.Read_ushort();
		killsort = reader.Read_ushort();
		continuekill = reader.Read_ushort();
		curcontinuekill = reader.Read_ushort();
		speed = reader.Read_ushort();
	}
	
	public override byte[] toBinary()
	{
		// A fresh writer on each call keeps output from earlier calls out of this result.
		writer = new ByteWriter();
		writer.write_int(id);
		writer.write_int(camp2score);
		writer.write_int(camp3score);
		writer.write_int(usrscore);
		writer.write_short(usrkill);
		writer.write_short(killsort);
		writer.write_short(continuekill);
		writer.write_short(curcontinuekill);
		writer.write_short(speed);
		return writer.data;
	}
}
