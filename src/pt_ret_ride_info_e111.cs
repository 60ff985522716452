/*
 * Carries a long fixed block of ride fields followed by a ushort-counted list of r_skin entries.
 * The fixed part mixes widths: lev and ride_state are bytes and every other scalar is a uint, so
 * swapping two fields of different width shifts every later read. fromBinary and toBinary list the
 * fields in the same order, and both must change together.
 */
using System.Collections.Generic;
using st.net.NetBase;


public class pt_ret_ride_info_e111 : Pt {
	public uint ride_type;
	public uint ride_id;
	public byte lev;
	public uint exp;
	public byte ride_state;
	public uint fighting;
	public uint currskin;
	public uint eq1;
	public uint eq2;
	public uint eq3;
	public uint eq4;
	public uint eq5;
	public uint eq6;
	public List<r_skin> skin = new List<r_skin>();
	public pt_ret_ride_info_e111()
	{
		Id = 57617;
	}
	public override Pt createNew()
	{
		return new pt_ret_ride_info_e111();
	}
	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		ride_type = reader.Read_uint();
		ride_id = reader.Read_uint();
		lev = reader.Read_byte();
		exp = reader.Read_uint();
		ride_state = reader.Read_byte();
		fighting = reader.Read_uint();
		currskin = reader.Read_uint();
		// The six eq fields are separate uints rather than a list, so they always take six fixed
		// slots with no count before them.
		eq1 = reader.Read_uint();
		eq2 = reader.Read_uint();
		eq3 = reader.Read_uint();
		eq4 = reader.Read_uint();
		eq5 = reader.Read_uint();
		eq6 = reader.Read_uint();
		ushort skin_count = reader.Read_ushort();
		skin = new List<r_skin>();
		for (int i = 0; i <skin_count; ++i) {
			r_skin _s = new r_skin();
			_s.fromBinary(reader);
			skin.Add(_s);
		}
	}
	
	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(ride_type);
		writer.write_int(ride_id);
		writer.write_byte(lev);
		writer.write_int(exp);
		writer.write_byte(ride_state);
		writer.write_int(fighting);
		writer.write_int(currskin);
		writer.write_int(eq1);
		writer.write_int(eq2);
		writer.write_int(eq3);
		writer.write_int(eq4);
		writer.write_int(eq5);
		writer.write_int(eq6);
		ushort skin_count = (ushort)skin.Count;
		writer.write_short(skin_count);
		for (int i = 0; i < skin_count; ++i) {
			r_skin _s = skin[i];
			_s.toBinary(writer);
		}
		return writer.data;
	}
}
