/*
 * A record of a 64-bit pid, a name string, prof, position x, y and z as 4-byte floats, four more
 * unsigned 32-bit values from dir to is_camp_model, then an id_list list preceded by a two-byte
 * count. fromBinary and toBinary must keep this order, since the stream has no tags and a mismatch
 * shifts every later value.
 */
using System.Collections.Generic;

namespace st.net.NetBase
{
	public class camp_model_list
	{
		public ulong pid;
		public string name;
		public uint prof;
		public float x;
		public float y;
		public float z;
		public uint dir;
		public uint camp;
		public uint model_clothes;
		public uint is_camp_model;
		public List<id_list> equips = new List<id_list>();

		public camp_model_list()
		{
		}

		public void fromBinary(ByteReader reader)
		{
			this.pid = reader.Read_ulong();
			this.name = reader.Read_str();
			this.prof = reader.Read_uint();
			// Floats travel as their single-precision bits, so a value such as -0.0 survives a
			// round trip unchanged.
			this.x = reader.Read_float();
			this.y = reader.Read_float();
			this.z = reader.Read_float();
			this.dir = reader.Read_uint();
			this.camp = reader.Read_uint();
			this.model_clothes = reader.Read_uint();
			this.is_camp_model = reader.Read_uint();
			ushort equips_count = reader.Read_ushort();
			this.equips = new List<id_list>();
			for (int i = 0; i < equips_count; i++)
			{
				id_list equips_item = new id_list();
				equips_item.fromBinary(reader);
				this.equips.Add(equips_item);
			}
		}

		public void toBinary(ByteWriter writer)
		{
			writer.write_long(this.pid);
			writer.write_str(this.name);
			writer.write_int(this.prof);
			writer.write_float(this.x);
			writer.write_float(this.y);
			writer.write_float(this.z);
			writer.write_int(this.dir);
			writer.write_int(this.camp);
			writer.write_int(this.model_clothes);
			writer.write_int(this.is_camp_model);
			ushort equips_count = (ushort)this.equips.Count;
			writer.write_short(equips_count);
			for (int i = 0; i < equips_count; i++)
			{
				this.equips[i].toBinary(writer);
			}
		}
	}
}
