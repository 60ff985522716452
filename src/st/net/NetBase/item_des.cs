/*
 * Describes one item as a 64-bit id followed by twelve unsigned integers, with fromBinary and
 * toBinary walking them in the same order so that a round trip restores every field.
 */
namespace st.net.NetBase
{
	public class item_des
	{
		public ulong id;
		public uint type;
		public uint num;
		public uint pos;
		public uint lev;
		public uint star;
		public uint bind;
		public uint equ_one;
		public uint equ_two;
		public uint equ_three;
		public uint equ_four;
		public uint count_time;
		public uint break_state;

		public item_des()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			// The id is the only 64-bit field, and reading it as 32-bit would shift every
			// following value.
			this.id = reader.Read_ulong();
			this.type = reader.Read_uint();
			this.num = reader.Read_uint();
			this.pos = reader.Read_uint();
			this.lev = reader.Read_uint();
			this.star = reader.Read_uint();
			this.bind = reader.Read_uint();
			this.equ_one = reader.Read_uint();
			this.equ_two = reader.Read_uint();
			this.equ_three = reader.Read_uint();
			this.equ_four = reader.Read_uint();
			this.count_time = reader.Read_uint();
			this.break_state = reader.Read_uint();
		}

		public void toBinary(ByteWriter writer)
		{
			// write_long pairs with Read_ulong in fromBinary, and the remaining twelve fields use
			// write_int.
			writer.write_long(this.id);
			writer.write_int(this.type);
			writer.write_int(this.num);
			writer.write_int(this.pos);
			writer.write_int(this.lev);
			writer.write_int(this.star);
			writer.write_int(this.bind);
			writer.write_int(this.equ_one);
			writer.write_int(this.equ_two);
			writer.write_int(this.equ_three);
			writer.write_int(this.equ_four);
			writer.write_int(this.count_time);
			writer.write_int(this.break_state);
		}
	}
}
