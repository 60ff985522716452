/*
 * Carries one helper hero record that fromBinary fills and toBinary emits in one fixed order, with
 * name as the only string among unsigned integers.
 */
namespace st.net.NetBase
{
	public class help_work_list
	{
		public uint hero_id;
		public uint hero_lev;
		public string name;
		public uint fighting;
		public uint add_ratio;
		public uint leave_time;

		public help_work_list()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.hero_id = reader.Read_uint();
			this.hero_lev = reader.Read_uint();
			this.name = reader.Read_str();
			this.fighting = reader.Read_uint();
			this.add_ratio = reader.Read_uint();
			this.leave_time = reader.Read_uint();
		}

		/// <summary>
		/// Each uint goes through write_int, and the order must match fromBinary or every later
		/// field is misread.
		/// </summary>
		public void toBinary(ByteWriter writer)
		{
			writer.write_int(this.hero_id);
			writer.write_int(this.hero_lev);
			writer.write_str(this.name);
			writer.write_int(this.fighting);
			writer.write_int(this.add_ratio);
			writer.write_int(this.leave_time);
		}
	}
}
